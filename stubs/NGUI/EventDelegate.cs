// Stand-in for NGUI's EventDelegate: a callback kept as target + method name (views, copies) or as a delegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] string mArgument;
    [NonSerialized] Callback mCachedCallback;
    [NonSerialized] MonoBehaviour mCachedFor;

    public EventDelegate(Callback call)
    {
        mCachedCallback = call;
        mTarget = mCachedFor = call.Target as MonoBehaviour;
        if (mTarget != null) mMethodName = call.Method.Name;
    }

    internal EventDelegate(MonoBehaviour target, string methodName, string argument)
    {
        mTarget = target;
        mMethodName = methodName;
        mArgument = argument;
    }

    private bool Is(Callback callback)
    {
        return callback.Equals(mCachedCallback) || (mTarget != null && mTarget == callback.Target as MonoBehaviour && mMethodName == callback.Method.Name);
    }

    // The delegate itself, or the target's method by name (after Instantiate the target is the copy).
    private Callback Get()
    {
        if (mTarget == null) return mMethodName == null ? mCachedCallback : null;
        if (mCachedCallback == null || !ReferenceEquals(mCachedFor, mTarget))
        {
            mCachedCallback = null;
            mCachedFor = mTarget;
            MonoBehaviour target = mTarget;
            // Only a single int argument, parsed from text, is supported here; NGUI's
            // EventDelegate keeps a list of typed parameters instead.
            object[] args = mArgument == null ? null : new object[] { int.Parse(mArgument) };
            Type[] parameters = args == null ? Type.EmptyTypes : new[] { typeof(int) };
            for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                if (m != null && m.ReturnType == typeof(void))
                    mCachedCallback = args == null ? (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m) : () => m.Invoke(target, args);
            }
            if (mCachedCallback == null) Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
        }
        return mCachedCallback;
    }

    // Runs each delegate; one that removes itself while running does not make the next one skipped.
    public static void Execute(List<EventDelegate> list)
    {
        // This stub has no one-shot flag, so a delegate is never removed after it runs, unlike
        // NGUI's oneShot delegates.
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            try
            {
                Callback call = del.Get();
                if (call != null) call();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
            if (i < list.Count && list[i] == del) ++i;
        }
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (!list.Exists(d => d.Is(callback))) list.Add(new EventDelegate(callback));
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (!list.Contains(ev)) list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        int i = list.FindIndex(d => d.Is(callback));
        if (i >= 0) list.RemoveAt(i);
        return i >= 0;
    }
}
