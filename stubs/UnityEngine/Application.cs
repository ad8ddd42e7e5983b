// Stand-in for UnityEngine.Application: the loaded level, LoadLevel, Quit and the data folders.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        internal static string s_LoadedLevelName = string.Empty;

        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        public static void LoadLevel(string name)
        {
            Scene.LoadLevel(name);
        }

        public static void Quit()
        {
            if (UnityHost.QuitRequested) return;
            UnityHost.QuitRequested = true;
            Scene.Quit();
        }

        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static string version { get { return "1.0"; } }

        public static string dataPath { get { return Path.GetDirectoryName(UnityHost.ResourcesPath.TrimEnd('/', '\\')); } }

        public static string persistentDataPath
        {
            get
            {
                string p = UnityHost.PersistentDataPath;
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(UnityHost.PersistentDataPath, "cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string streamingAssetsPath { get { return UnityHost.StreamingAssetsPath; } }
    }
}
