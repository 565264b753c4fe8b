// Stand-in for the Unity engine's runtime services: time, screen, camera, application, log, PlayerPrefs, JSON, audio, sprites and inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // The host sets the screen size.
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        public static RuntimePlatform platform => RuntimePlatform.Android;

        // Ends this launch: OnApplicationQuit, PlayerPrefs saved, every object taken away; the next launch reads the saved PlayerPrefs back.
        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            Engine.Clear(true);
            PlayerPrefs.Unload();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory; Save writes them to a file at path, which the next launch reads.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static (Dictionary<string, int> ints, Dictionary<string, string> strings)? prefs;
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static (Dictionary<string, int> ints, Dictionary<string, string> strings) Prefs => prefs ??= File.Exists(path)
            ? JsonSerializer.Deserialize<(Dictionary<string, int>, Dictionary<string, string>)>(File.ReadAllText(path), options)
            : (new Dictionary<string, int>(), new Dictionary<string, string>());

        public static int GetInt(string key, int defaultValue = 0) => Prefs.ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Prefs.ints[key] = value;

        public static string GetString(string key, string defaultValue = "") => Prefs.strings.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => Prefs.strings[key] = value;

        public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(Prefs, options));

        internal static void Unload() => prefs = null;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    // Made only through Create, as in Unity.
    public class AudioClip : Object
    {
        AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public float dopplerLevel = 1f;
        public float maxDistance = 500f;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
