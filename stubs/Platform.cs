// Stands in for Unity's device side: Input, Screen, PlayerPrefs (kept in memory for the run),
// Application (no URL is opened) and the Android bridge's AndroidJavaObject (no Android class is called).
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] mouseButtonHeld = new bool[3];
        public static bool GetMouseButton(int button) => mouseButtonHeld[button];
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600, whereas Unity reports the actual screen or window size.
        /// </summary>
        public static int width = 800, height = 600;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static string openedURL;
        public static void OpenURL(string url) => openedURL = url;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(SceneManager.scenesInBuild[index]);
    }

    public class AndroidJavaObject
    {
        public static AndroidJavaObject last;
        public readonly string className;
        public readonly object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
            last = this;
        }
    }
}
