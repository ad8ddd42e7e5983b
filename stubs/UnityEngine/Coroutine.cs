// Stand-in for Unity's coroutine objects: Coroutine and WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    // Yields: null or WWW (next frame), WaitForSeconds, a Coroutine, or a nested IEnumerator.
    public sealed class Coroutine
    {
        private readonly MonoBehaviour m_Owner;
        private readonly IEnumerator m_Root;
        private bool m_Done;
        private bool m_InRun;
        private Coroutine m_Nested;
        private readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        private object m_Wait;
        private int m_YieldFrame;
        private float m_WaitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
        }

        // True when the thing it waits for is over and it may run on.
        internal bool IsReady()
        {
            if (m_Done) return false;
            if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
            if (Time.frameCount <= m_YieldFrame) return false;
            return !(m_Wait is WaitForSeconds) || Time.time >= m_WaitUntil;
        }

        // Runs the routine up to its next yield (or its end).
        internal void Step()
        {
            m_InRun = true;
            try { Run(); }
            finally { m_InRun = false; }
        }

        private void Run()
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
                    more = false;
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
                if (y is IEnumerator)
                {
                    m_Nested = new Coroutine(m_Owner, (IEnumerator)y);
                    y = m_Wait = m_Nested;
                    Scene.StartCoroutine(m_Nested);
                }
                Coroutine other = y as Coroutine;
                if (other == null) return;
                if (other.m_Done) continue;
                other.m_Waiters.Add(this);
                return;
            }
        }

        private void Finish()
        {
            End();
            foreach (Coroutine w in m_Waiters.ToArray())
            {
                // The waiter goes on at once, as Unity resumes it right after the awaited one ends.
                if (!w.m_Done && ReferenceEquals(w.m_Wait, this) && !w.m_InRun) w.Step();
            }
            m_Waiters.Clear();
        }

        private void End()
        {
            m_Done = true;
            Scene.RemoveCoroutine(this);
            m_Owner.m_Coroutines.Remove(this);
        }

        internal void Stop()
        {
            if (m_Done) return;
            if (m_Nested != null) m_Nested.Stop();
            End();
            m_Waiters.Clear();
        }
    }
}
