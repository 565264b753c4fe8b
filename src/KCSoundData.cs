/*
 * Plays one-shot sound effects through a fixed pool of AudioSources created by Initialize, which
 * must run before either play method. PlaySound finds a clip by name in GameClips, while
 * PlaySoundById looks up a named entry that cycles through its own clip variants and plays at most
 * once until ResetPlayStatus clears it. Both methods share currentSourceIndex and advance it
 * round-robin after each play.
 */
using System.Collections.Generic;
using UnityEngine;

public class KCSoundData : MonoBehaviour
{
    public KCSoundEffectClip[] clips;

    public AudioClip[] GameClips;

    Dictionary<string, KCSoundEffectClip> soundDictionary;

    AudioSource[] audioSources;

    int currentSourceIndex;

    public void Initialize()
    {
        soundDictionary = new Dictionary<string, KCSoundEffectClip>();

        foreach (KCSoundEffectClip sEC in clips)
        {
            // Dictionary.Add throws on a repeated key, so every entry in clips needs a distinct
            // name.
            soundDictionary.Add(sEC.name, sEC);
        }

        // Once all 35 sources have been used, the next call reuses source 0 and cuts off anything
        // it is still playing.
        int cap = 35;
        audioSources = new AudioSource[cap];
        for (int i = 0; i < cap; i++)
        {
            GameObject audioSourceObject = new GameObject("Sound Effect Source " + i);

            audioSources[i] = audioSourceObject.AddComponent<AudioSource>();

            audioSourceObject.transform.parent = transform;
            audioSources[i].dopplerLevel = 0f;
            audioSources[i].maxDistance = 800f;
            audioSources[i].spatialBlend = 0.5f;
            audioSources[i].rolloffMode = AudioRolloffMode.Linear;
        }
    }

    AudioSource CurrentAudioSource
    {
        get
        {
            return audioSources[currentSourceIndex];
        }
    }

    public AudioSource PlaySound(string soundName, Vector2 position, bool randomPitch = false, float volume = 1f)
    {
        AudioClip clip = null;
        // Linear scan where the first clip whose name matches wins; clip stays null if none does.
        foreach (var item in GameClips)
        {
            if (item.name == soundName)
            {
                clip = item;
                break;
            }
        }

        AudioSource audS = CurrentAudioSource;
        audS.volume = volume;
        audS.clip = clip;
        if (randomPitch)
        {
            // Random.value lies between 0 and 1, so the pitch falls between 0.75 and 1.25.
            audS.pitch = (Random.value * 0.5f) + 0.75f;
        }
        else
        {
            audS.pitch = 1f;
        }
        audS.Play();
        audS.transform.position = new Vector3(position.x, position.y, Camera.main.transform.position.z);
        if (++currentSourceIndex == audioSources.Length)
        {
            currentSourceIndex = 0;
        }
        return audS;
    }

    public AudioSource PlaySoundById(string soundName, Vector2 position, bool randomPitch = false)
    {
        // The indexer throws KeyNotFoundException for a name that is not in clips.
        KCSoundEffectClip sEC = soundDictionary[soundName];
        if (sEC.hasBeenPlayed)
        {
            return null;
        }

        sEC.hasBeenPlayed = true;

        AudioSource audS = CurrentAudioSource;
        audS.volume = 1f;
        audS.clip = sEC.audioClip[sEC.currentIndex];
        if (randomPitch)
        {
            audS.pitch = (Random.value * 0.5f) + 0.75f;
        }
        else
        {
            audS.pitch = 1f;
        }
        audS.Play();
        audS.transform.position = new Vector3(position.x, position.y, Camera.main.transform.position.z);
        // With three variants the entry plays index 0, then 1, then 2, then wraps to 0, one step
        // for each play that hasBeenPlayed lets through.
        if (++sEC.currentIndex == sEC.audioClip.Length)
        {
            sEC.currentIndex = 0;
        }

        if (++currentSourceIndex == audioSources.Length)
        {
            currentSourceIndex = 0;
        }
        return audS;
    }

    public void ResetPlayStatus()
    {
        foreach (KCSoundEffectClip sEC in clips)
        {
            sEC.hasBeenPlayed = false;
        }
    }

    [System.Serializable]
    public class KCSoundEffectClip
    {
        public string name;

        public AudioClip[] audioClip;

        [HideInInspector]
        public int currentIndex;

        [HideInInspector]
        public bool hasBeenPlayed;
    }
}
