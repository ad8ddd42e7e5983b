// Stand-in for UnityEngine.Debug: messages to UnityHost.Log (standard error by default).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly object s_Lock = new object();

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }

        public static void LogException(Exception exception)
        {
            lock (s_Lock) UnityHost.Exceptions.Add(exception);
            Write("Exception: ", exception);
        }

        private static void Write(string prefix, object message)
        {
            lock (s_Lock)
            {
                if (UnityHost.Log == null) return;
                UnityHost.Log.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
                UnityHost.Log.Flush();
            }
        }
    }
}
