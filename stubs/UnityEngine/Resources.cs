// Stand-in for UnityEngine.Resources: views (<path>.prefab), text assets and named texture/material placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".xml", ".json", ".csv", "" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) throw new ArgumentNullException("path");
            Type type = systemTypeInstance ?? typeof(Object);
            path = path.Replace('\\', '/').Trim('/');

            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = LoadPrefab(path);
                if (prefab != null)
                {
                    if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
                    return prefab;
                }
                if (type != typeof(Object)) return null;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                TextAsset text = LoadText(path);
                if (text != null || type == typeof(TextAsset)) return text;
                return null;
            }
            if (type == typeof(Texture) || type == typeof(Texture2D))
                return Cached("tex:" + path, delegate { return new Texture2D(LastName(path), 64, 64); });
            if (type == typeof(Material))
                return Cached("mat:" + path, delegate { return new Material(LastName(path)); });
            if (type == typeof(Shader))
                return Cached("shader:" + path, delegate { return Shader.Find(path); });
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        public static void UnloadAsset(Object assetToUnload) { }

        internal static string FullPath(string relative)
        {
            return Path.Combine(UnityHost.ResourcesPath, relative);
        }

        internal static GameObject LoadPrefab(string path)
        {
            string key = "prefab:" + path;
            Object found;
            if (s_Cache.TryGetValue(key, out found)) return (GameObject)found;
            string file = FullPath(path + ".prefab");
            if (!File.Exists(file)) return null;
            GameObject go = ViewLoader.LoadPrefab(file, LastName(path));
            s_Cache[key] = go;
            return go;
        }

        private static TextAsset LoadText(string path)
        {
            string key = "text:" + path;
            Object found;
            if (s_Cache.TryGetValue(key, out found)) return (TextAsset)found;
            foreach (string ext in s_TextExtensions)
            {
                string file = FullPath(path + ext);
                if (File.Exists(file))
                {
                    TextAsset t = new TextAsset(LastName(path), File.ReadAllBytes(file));
                    s_Cache[key] = t;
                    return t;
                }
            }
            return null;
        }

        private static Object Cached(string key, Func<Object> make)
        {
            Object found;
            if (!s_Cache.TryGetValue(key, out found))
            {
                found = make();
                s_Cache[key] = found;
            }
            return found;
        }

        private static string LastName(string path)
        {
            int i = path.LastIndexOf('/');
            return i < 0 ? path : path.Substring(i + 1);
        }

        internal static void Reset()
        {
            s_Cache.Clear();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }
}
