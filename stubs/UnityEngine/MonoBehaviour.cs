// Stand-in for UnityEngine.MonoBehaviour: script components with coroutines and Invoke timers.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<InvokeTimer> m_Invokes = new List<InvokeTimer>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            Scene.StartCoroutine(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Scene.CallMethod(this, methodName, value, true) as IEnumerator;
            if (routine != null) return StartCoroutine(routine);
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_Coroutines.ToArray()) co.Stop();
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_Invokes.Add(new InvokeTimer { MethodName = methodName, Due = Time.time + time, Repeat = repeatRate });
            Scene.TrackInvokes(this);
        }

        public void CancelInvoke()
        {
            foreach (InvokeTimer t in m_Invokes) t.Cancelled = true;
            m_Invokes.Clear();
        }
    }

    internal sealed class InvokeTimer
    {
        public string MethodName;
        public float Due;
        public float Repeat;
        public bool Cancelled;
    }
}
