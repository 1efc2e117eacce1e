// Stands in for UnityEngine.SceneManagement and UnityEngine.UI's Text. The host lists the build's
// scenes in scenesInBuild and builds a scene's objects when sceneLoaded is raised.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static List<string> scenesInBuild = new List<string>();
        public static event Action<Scene> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            int index = scenesInBuild.IndexOf(name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build settings");
            Engine.Clear();
            active = new Scene { name = name, buildIndex = index };
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
