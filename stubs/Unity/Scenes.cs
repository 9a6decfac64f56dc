// Stand-in for the Unity engine's asset and scene loading: the host (in Unity, the editor) adds
// the prefabs and scene builders that the game loads by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        /// <summary>
        /// A game object added here is an asset, like a prefab: it is not in any scene, and its
        /// components wake only in the copies that Instantiate makes.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            var go = asset as GameObject;
            if (go != null)
                go.MakeAsset();
            Assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return Assets.TryGetValue(path, out asset) ? asset as T : null;
        }
    }

    public partial class Object
    {
        private static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            Kept.Add(go);
            go.SetParentless();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.All.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<T>()).ToArray();
        }

        internal static bool IsKept(GameObject go)
        {
            return Kept.Contains(go);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        public static void Add(string sceneName, Action build)
        {
            Builders[sceneName] = build;
        }

        /// <summary>
        /// Destroys every root object not kept across loads, then builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var go in GameObject.All.Where(go => go.transform.parent == null && !Object.IsKept(go)).ToList())
                Object.Destroy(go);
            Builders[sceneName]();
        }
    }
}
