// Stand-in for Unity's build scene list (UnityEngine.SceneManagement): the example adds each
// scene's builder by index and name, and Application.LoadLevel loads from here.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<string> names = new List<string>();
        internal static readonly List<Action> builders = new List<Action>();

        /// <summary>Adds the next scene; its index is the number of scenes added before it.</summary>
        public static void AddScene(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static int sceneCountInBuildSettings { get { return names.Count; } }

        public static string GetSceneName(int index)
        {
            return names[index];
        }
    }
}
