// Stand-in for the Unity engine's scene loading. The host registers each scene, in build order, with
// the code that creates its objects: the part a scene file plays in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action create)> scenes = new List<(string name, Action create)>();
        static Scene active;

        public static void AddScene(string name, Action create) { scenes.Add((name, create)); }

        public static Scene GetActiveScene() { return active; }

        /// <summary>Drops every object not kept by DontDestroyOnLoad, then creates the scene's own.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build.");
            }
            foreach (GameObject o in GameObject.all.Where(o => !o.kept).ToList())
            {
                o.SetActive(false);
                GameObject.all.Remove(o);
            }
            active = new Scene { name = sceneName, buildIndex = index };
            scenes[index].create();
        }
    }
}
