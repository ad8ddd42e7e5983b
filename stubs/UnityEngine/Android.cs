// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) and the device behind it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// The device behind UnityPlayer.currentActivity: it records the calls, keeps the push reminders,
    /// answers getIMSI, and is the billing stand-in: Pay answers unpaid unless a test said otherwise.
    /// </summary>
    public static class AndroidDevice
    {
        private static bool s_AnswerPaid;

        public static string IMSI = "460000000000000";
        public static readonly List<string> Calls = new List<string>();
        public static readonly List<int> Reminders = new List<int>();
        public static bool IsServiceRunning;

        /// <summary>Only a test's own call makes the billing stand-in answer "paid".</summary>
        public static void AnswerPaidForTest(bool paid)
        {
            s_AnswerPaid = paid;
        }

        internal static object Call(string method, object[] args)
        {
            args = args ?? new object[0];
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
                    if (args.Length > 1)
                    {
                        Reminders.Add(Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
                        IsServiceRunning = true;
                    }
                    return null;
                case "Pay":
                    Pay(args);
                    return null;
                default:
                    return null;
            }
        }

        // Pay(payCode, produceName, produceSummary, cpparam, gameObject, runtimeScriptMethod):
        // the answer "<payCode>|<result>" (0 paid, 1 failed, 2 cancelled) comes by UnitySendMessage
        // on the next frame.
        private static void Pay(object[] args)
        {
            if (args.Length < 6) return;
            string payCode = Text(args[0]);
            string result = s_AnswerPaid ? "0" : "1";
            Scene.QueueMessage(Text(args[4]), Text(args[5]), payCode + "|" + result);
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

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        private bool IsActivity
        {
            get { return m_IsActivity; }
        }

        public void Call(string methodName, params object[] args)
        {
            if (IsActivity) AndroidDevice.Call(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object r = IsActivity ? AndroidDevice.Call(methodName, args) : null;
            if (r == null) return default(ReturnType);
            if (r is ReturnType) return (ReturnType)r;
            return (ReturnType)Convert.ChangeType(r, typeof(ReturnType), CultureInfo.InvariantCulture);
        }

        public void CallStatic(string methodName, params object[] args) { }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

        public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
                return (FieldType)(object)new AndroidJavaObject("android.app.Activity") { m_IsActivity = true };
            return default(FieldType);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
