// Stand-in for UnityEngine.Input: keys pressed by the host (UnityHost.PressKey) for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly List<KeyCode> s_Pending = new List<KeyCode>();
        private static readonly HashSet<KeyCode> s_ThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return s_ThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_ThisFrame.Contains(key); }

        internal static void Press(KeyCode key)
        {
            s_Pending.Add(key);
        }

        internal static void BeginFrame()
        {
            s_ThisFrame.Clear();
            s_ThisFrame.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        internal static void EndFrame()
        {
            s_ThisFrame.Clear();
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_ThisFrame.Clear();
        }
    }

    // The keys the scripts read, with Unity's values.
    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        Q = 113
    }
}
