// Stand-in for Unity's coroutine scheduler objects: Coroutine, YieldInstruction, WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal string m_MethodName;
        internal bool m_Done;

        private readonly Coroutine m_ParentOfNested;
        private Coroutine m_Nested;           // a yielded IEnumerator, run as part of this coroutine
        private readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        private object m_Wait;
        private int m_YieldFrame;
        private float m_WaitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, Coroutine parentOfNested)
        {
            m_Owner = owner;
            m_Root = routine;
            m_ParentOfNested = parentOfNested;
        }

        /// <summary>True when the thing it waits for is over and it may run on.</summary>
        internal bool IsReady()
        {
            if (m_Done) return false;
            if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
            if (Time.frameCount <= m_YieldFrame) return false;
            if (m_Wait is WaitForSeconds) return Time.time >= m_WaitUntil;
            if (m_Wait is WWW) return ((WWW)m_Wait).isDone;
            if (m_Wait is CustomYieldInstruction) return !((CustomYieldInstruction)m_Wait).keepWaiting;
            return true;
        }

        /// <summary>Runs the routine up to its next yield (or its end).</summary>
        internal void Run()
        {
            while (!m_Done)
            {
                bool more;
                try
                {
                    more = m_Root.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (!more)
                {
                    Finish();
                    return;
                }
                object y = m_Root.Current;
                m_Wait = y;
                m_YieldFrame = Time.frameCount;
                if (y is WaitForSeconds)
                {
                    m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
                    return;
                }
                if (y is Coroutine)
                {
                    Coroutine other = (Coroutine)y;
                    if (other.m_Done) continue;
                    other.m_Waiters.Add(this);
                    return;
                }
                if (y is IEnumerator && !(y is CustomYieldInstruction))
                {
                    Coroutine nested = new Coroutine(m_Owner, (IEnumerator)y, this);
                    m_Nested = nested;
                    m_Wait = nested;
                    nested.m_Waiters.Add(this);
                    Scene.StartCoroutine(nested);
                    if (nested.m_Done) continue;
                    return;
                }
                return;
            }
        }

        private void Finish()
        {
            if (m_Done) return;
            m_Done = true;
            Scene.RemoveCoroutine(this);
            if (m_Owner != null) m_Owner.m_Coroutines.Remove(this);
            foreach (Coroutine w in m_Waiters.ToArray())
            {
                // The waiter goes on at once, as Unity resumes it right after the awaited one ends.
                if (!w.m_Done && ReferenceEquals(w.m_Wait, this) && !w.InRun) w.ResumeAfterWait();
            }
            m_Waiters.Clear();
        }

        private bool m_InRun;
        private bool InRun { get { return m_InRun; } }

        private void ResumeAfterWait()
        {
            m_InRun = true;
            try { Run(); }
            finally { m_InRun = false; }
        }

        internal void Start()
        {
            ResumeAfterWait();
        }

        internal void Step()
        {
            ResumeAfterWait();
        }

        internal void Stop()
        {
            if (m_Done) return;
            if (m_Nested != null) m_Nested.Stop();
            m_Done = true;
            Scene.RemoveCoroutine(this);
            if (m_Owner != null) m_Owner.m_Coroutines.Remove(this);
            m_Waiters.Clear();
        }
    }
}
