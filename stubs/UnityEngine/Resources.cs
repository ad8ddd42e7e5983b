// Stand-in for UnityEngine.Resources: views (<path>.prefab) and text assets (<path>.txt, .bytes or bare).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly string[] s_TextExtensions = { ".txt", ".bytes", "" };

        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        /// <summary>
        /// Only .prefab files and text files are found here, so any other asset type gives null,
        /// while Unity loads every asset type kept under a Resources folder.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            path = path.Replace('\\', '/').Trim('/');
            Object found = typeof(T) == typeof(TextAsset) ? null : LoadPrefab(path);
            if (found == null && typeof(T) != typeof(GameObject)) found = LoadText(path);
            return found as T;
        }

        internal static string FullPath(string relative)
        {
            return Path.Combine(UnityHost.ResourcesPath, relative);
        }

        private static GameObject LoadPrefab(string path)
        {
            string key = "prefab:" + path;
            Object found;
            if (s_Cache.TryGetValue(key, out found)) return (GameObject)found;
            string file = FullPath(path + ".prefab");
            if (!File.Exists(file)) return null;
            GameObject go = ViewLoader.LoadPrefab(file, Path.GetFileName(path));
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
                    TextAsset t = new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
                    s_Cache[key] = t;
                    return t;
                }
            }
            return null;
        }

        internal static void Reset()
        {
            s_Cache.Clear();
        }
    }
}
