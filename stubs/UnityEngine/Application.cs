// Stand-in for UnityEngine.Application: the loaded level, LoadLevel and Quit.
namespace UnityEngine
{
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
    }
}
