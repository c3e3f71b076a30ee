// Stand-in for UnityEngine's Resources, TextAsset and Sprite (Unity can't be had here): the prefabs the scene
// registers (Engine.Prefab) and the CSV files copied to the output's Resources/ folder; no art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        internal static void Register(string path, GameObject prefab) { prefabs[path] = prefab; }
        internal static void Clear() { prefabs.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // A registered prefab (or its component of that type), else Resources/<path>.csv as a TextAsset.
        public static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab) && prefab != null)
            {
                Object found = typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
                if (type.IsInstanceOfType(found)) return found;
            }
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
        }

        // No art ships.
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Sprite : Object { }
}
