// Stand-in for UnityEngine.Debug: messages to UnityHost.Log (standard error by default).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly object s_Lock = new object();

        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }

        public static void LogException(Exception exception)
        {
            lock (s_Lock) UnityHost.Exceptions.Add(exception);
            Write("Exception: ", exception);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }

        public static void Assert(bool condition)
        {
            if (!condition) Write("Assertion failed", "");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Write("Assertion failed: ", message);
        }

        public static void Break() { }

        private static void Write(string prefix, object message)
        {
            string text = prefix + (message == null ? "Null" : message.ToString());
            lock (s_Lock)
            {
                var log = UnityHost.Log;
                if (log == null) return;
                log.WriteLine(text);
                log.Flush();
            }
        }
    }
}
