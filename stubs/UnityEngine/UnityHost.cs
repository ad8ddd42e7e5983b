// Stand-in for the Unity player itself: the host (tests, the example) drives frames, keys and clicks here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class UnityHost
    {
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        // Simulated length of one frame, in unscaled seconds.
        public static float FrameSeconds = 1f / 30f;
        // Where Debug writes (null = nowhere).
        public static TextWriter Log = Console.Error;
        // Exceptions thrown by scripts (Unity logs them and goes on).
        public static readonly List<Exception> Exceptions = new List<Exception>();
        // Set by Application.Quit().
        public static bool QuitRequested;

        // Destroys every object at once (no script runs) and clears time, input, prefs, level, random, device.
        public static void Reset()
        {
            Scene.Reset();
            Camera.Reset();
            Resources.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Random.Reset();
            AndroidDevice.Reset();
            Application.s_LoadedLevelName = string.Empty;
            QuitRequested = false;
            lock (Exceptions) Exceptions.Clear();
            UIButton.current = null;
            UICamera.list.Clear();
        }

        // One frame: Start, Update, coroutines, Invoke, LateUpdate, destroys and a pending LoadLevel; then time advances.
        public static void Frame()
        {
            Scene.Frame();
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameSeconds - 1e-4));
            for (int i = 0; i < frames; i++) Scene.Frame();
        }

        // GetKeyDown/GetKeyUp are true for this key during the next frame only.
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        // NGUI click: an object active in the hierarchy gets OnClick; true if one of its scripts took it.
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            return Scene.Deliver(go, "OnClick", null, false);
        }

        public static bool Click(string path)
        {
            GameObject go = FindPath(path);
            if (go == null) throw new ArgumentException("No object at path '" + path + "'");
            return Click(go);
        }

        // UnitySendMessage: the named object's scripts get the method with the message.
        public static void SendMessageTo(string objectName, string method, string message)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) Debug.LogWarning("UnitySendMessage: no object named " + objectName);
            else Scene.Deliver(go, method, message, true);
        }

        // Object by path from a root ("Camera/SystemSetUI"), inactive ones included.
        public static GameObject FindPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in Scene.Roots.ToArray())
            {
                if (root.IsNull() || root.name != parts[0]) continue;
                Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // Indented tree under go (all roots when null): names, [inactive], and each widget's text/sprite/texture.
        public static string Print(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            if (go == null)
            {
                foreach (GameObject root in Scene.Roots.ToArray()) Print(root, 0, sb);
            }
            else Print(go, 0, sb);
            return sb.ToString();
        }

        private static void Print(GameObject go, int depth, StringBuilder sb)
        {
            if (go.IsNull()) return;
            sb.Append(' ', depth * 2).Append(go.name);
            if (!go.activeSelf) sb.Append(" [inactive]");
            foreach (Component c in go.m_Components)
            {
                IHostDescribed d = c as IHostDescribed;
                if (d == null || c.IsNull()) continue;
                string text = d.Describe();
                if (text == null) continue;
                sb.Append("  ").Append(text);
                Behaviour b = c as Behaviour;
                if (b != null && !b.enabled) sb.Append(" (disabled)");
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.m_Children.ToArray()) Print(child.gameObject, depth + 1, sb);
        }
    }

    // A component that shows itself in UnityHost.Print.
    internal interface IHostDescribed
    {
        string Describe();
    }
}
