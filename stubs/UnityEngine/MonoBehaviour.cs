// Stand-in for UnityEngine.MonoBehaviour: script components with coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<InvokeTimer> m_Invokes = new List<InvokeTimer>();

        public MonoBehaviour() { }

        public bool useGUILayout { get; set; }

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException("routine");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine, null);
            m_Coroutines.Add(co);
            Scene.StartCoroutine(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null, false);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine(methodName, value, true);
        }

        private Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            object result = Scene.CallMethod(this, methodName, value, hasValue, true);
            IEnumerator routine = result as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            Coroutine co = StartCoroutine(routine);
            if (co != null) co.m_MethodName = methodName;
            return co;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
                if (ReferenceEquals(co.m_Root, routine)) co.Stop();
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.m_Owner, this)) routine.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
                if (co.m_MethodName == methodName) co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_Coroutines.ToArray()) co.Stop();
        }

        // ---- Invoke ----

        public void Invoke(string methodName, float time)
        {
            m_Invokes.Add(new InvokeTimer(methodName, Time.time + time, -1f));
            Scene.TrackInvokes(this);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_Invokes.Add(new InvokeTimer(methodName, Time.time + time, repeatRate));
            Scene.TrackInvokes(this);
        }

        public void CancelInvoke()
        {
            foreach (InvokeTimer t in m_Invokes) t.Cancelled = true;
            m_Invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            foreach (InvokeTimer t in m_Invokes.ToArray())
            {
                if (t.MethodName == methodName)
                {
                    t.Cancelled = true;
                    m_Invokes.Remove(t);
                }
            }
        }

        public bool IsInvoking()
        {
            return m_Invokes.Count > 0;
        }

        public bool IsInvoking(string methodName)
        {
            foreach (InvokeTimer t in m_Invokes)
                if (t.MethodName == methodName) return true;
            return false;
        }
    }

    internal sealed class InvokeTimer
    {
        public readonly string MethodName;
        public float Due;
        public readonly float Repeat;
        public bool Cancelled;

        public InvokeTimer(string methodName, float due, float repeat)
        {
            MethodName = methodName;
            Due = due;
            Repeat = repeat;
        }
    }
}
