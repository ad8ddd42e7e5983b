// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) and the device behind it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    // The device behind UnityPlayer.currentActivity: records the calls and push reminders, answers getIMSI,
    // and is the billing stand-in: Pay answers unpaid unless a test said otherwise.
    public static class AndroidDevice
    {
        private static bool s_AnswerPaid;

        public static string IMSI = "460000000000000";
        public static readonly List<string> Calls = new List<string>();
        public static readonly List<int> Reminders = new List<int>();
        public static bool IsServiceRunning;

        // Only a test's own call makes the billing stand-in answer "paid".
        public static void AnswerPaidForTest(bool paid)
        {
            s_AnswerPaid = paid;
        }

        internal static object Call(string method, object[] args)
        {
            string[] texts = new string[args.Length];
            for (int i = 0; i < args.Length; i++) texts[i] = Text(args[i]);
            lock (Calls) Calls.Add(method + "(" + string.Join(", ", texts) + ")");
            switch (method)
            {
                case "getIMSI":
                    return IMSI;
                case "isServiceRunning":
                    return IsServiceRunning;
                case "StartNewService":
                    Reminders.Add(Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
                    IsServiceRunning = true;
                    return null;
                case "Pay":
                    // Pay(payCode, produceName, produceSummary, cpparam, gameObject, method): the answer
                    // "<payCode>|<result>" (0 paid, 1 failed, 2 cancelled) comes by UnitySendMessage next frame.
                    Scene.QueueMessage(texts[4], texts[5], texts[0] + "|" + (s_AnswerPaid ? "0" : "1"));
                    return null;
                default:
                    return null;
            }
        }

        private static string Text(object o)
        {
            if (o == null) return "null";
            if (o is AndroidJavaObject) return ((AndroidJavaObject)o).m_IsActivity ? "currentActivity" : ((AndroidJavaObject)o).m_ClassName;
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        internal static void Reset()
        {
            s_AnswerPaid = false;
            IMSI = "460000000000000";
            lock (Calls) Calls.Clear();
            Reminders.Clear();
            IsServiceRunning = false;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;
        internal bool m_IsActivity;

        internal AndroidJavaObject(string className)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            // Calls on any object but the current activity do nothing and give default, and
            // GetStatic knows only UnityPlayer.currentActivity; Unity's bridge reaches Java for
            // all of them.
            if (m_IsActivity) AndroidDevice.Call(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object r = m_IsActivity ? AndroidDevice.Call(methodName, args) : null;
            if (r == null) return default(ReturnType);
            if (r is ReturnType) return (ReturnType)r;
            return (ReturnType)Convert.ChangeType(r, typeof(ReturnType), CultureInfo.InvariantCulture);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
                return (FieldType)(object)new AndroidJavaObject("android.app.Activity") { m_IsActivity = true };
            return default(FieldType);
        }

        /// <summary>
        /// Dispose frees nothing here; Unity's releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
