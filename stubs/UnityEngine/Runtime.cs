// Stand-in for Unity's runtime services that the scripts call: Time, Input, Application, PlayerPrefs,
// Debug, WaitForSeconds and the serialization attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.clock; } }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.IsDown(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLoad = index;
        }

        public static void LoadLevel(string name)
        {
            int index = SceneManager.names.IndexOf(name);
            if (index < 0) Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build settings");
            else LoadLevel(index);
        }

        public static void OpenURL(string url)
        {
            // Prints the URL instead of opening it in a browser as Unity does.
            Console.WriteLine("Open URL: " + url);
        }

        /// <summary>Ends the example after the frame.</summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Ints by key; Save writes them to a file beside the program, read again at the next start.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        public static Dictionary<string, int> All
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                            values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return All.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            All[key] = value;
        }

        public static bool HasKey(string key)
        {
            return All.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
