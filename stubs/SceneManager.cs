// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host gives the code that builds each scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            Engine.Clear(false);
            scenes[sceneName]();
        }
    }
}
