// Stand-in for the Unity engine (UnityEngine.Resources): not Unity's code. It reads the Resources
// folder beside the program; a file there loads as a blank placeholder of the asked type. Prefabs are
// not written for this project: a test or the start registers one with EngineHost.Prefab.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        private static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out Object prefab) && type.IsInstanceOfType(prefab)) return prefab;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (type == typeof(Object) || type == typeof(GameObject) || !Directory.Exists(folder)) return null;
            if (Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
            Object asset = type == typeof(Texture2D) || type == typeof(Texture)
                ? new Texture2D(1, 1)
                : (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
