// Stand-in for NGUI's EventDelegate: a callback kept as target + method name (serializable) or as a raw delegate.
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

    public bool oneShot = false;

    [NonSerialized] Callback mCachedCallback;
    [NonSerialized] bool mRawDelegate = false;

    public EventDelegate() { }

    public EventDelegate(Callback call) { Set(call); }

    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target
    {
        get { return mTarget; }
        set
        {
            mTarget = value;
            mCachedCallback = null;
            mRawDelegate = false;
        }
    }

    public string methodName
    {
        get { return mMethodName; }
        set
        {
            mMethodName = value;
            mCachedCallback = null;
            mRawDelegate = false;
        }
    }

    public bool isValid
    {
        get { return (mRawDelegate && mCachedCallback != null) || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public bool isEnabled
    {
        get
        {
            if (mRawDelegate && mCachedCallback != null) return true;
            if (mTarget == null) return false;
            return mTarget.enabled;
        }
    }

    private static string GetMethodName(Callback callback) { return callback.Method.Name; }

    private static bool IsValid(Callback callback) { return callback != null && callback.Method != null; }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback callback = (Callback)obj;
            if (callback.Equals(mCachedCallback)) return true;
            MonoBehaviour mb = callback.Target as MonoBehaviour;
            return mTarget == mb && string.Equals(mMethodName, GetMethodName(callback));
        }
        if (obj is EventDelegate)
        {
            EventDelegate del = (EventDelegate)obj;
            return mTarget == del.mTarget && string.Equals(mMethodName, del.mMethodName);
        }
        return false;
    }

    public override int GetHashCode() { return 0; }

    void Set(Callback call)
    {
        Clear();
        if (call != null && IsValid(call))
        {
            mTarget = call.Target as MonoBehaviour;
            if (mTarget == null)
            {
                mRawDelegate = true;
                mCachedCallback = call;
                mMethodName = null;
            }
            else
            {
                mMethodName = GetMethodName(call);
                mCachedCallback = call;
                mRawDelegate = false;
            }
        }
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        Clear();
        mTarget = target;
        mMethodName = methodName;
    }

    private Callback Get()
    {
        if (mRawDelegate) return mCachedCallback;
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
        if (mCachedCallback == null || !ReferenceEquals(mCachedCallback.Target, mTarget))
        {
            mCachedCallback = null;
            for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null && m.ReturnType == typeof(void))
                    mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
            }
            if (mCachedCallback == null)
                Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
        }
        return mCachedCallback;
    }

    public bool Execute()
    {
        Callback call = Get();
        if (call == null) return false;
        call();
        return true;
    }

    public void Clear()
    {
        mTarget = null;
        mMethodName = null;
        mRawDelegate = false;
        mCachedCallback = null;
    }

    public override string ToString()
    {
        if (mTarget != null) return mTarget.GetType().ToString() + "/" + mMethodName;
        return mRawDelegate ? "[delegate]" : null;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try
                {
                    del.Execute();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list)
            if (del != null && del.isValid) return true;
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        foreach (EventDelegate del in list)
            if (del != null && del.Equals(callback)) return del;
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        Add(list, ev, ev.oneShot);
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (ev.mRawDelegate || ev.target == null || string.IsNullOrEmpty(ev.methodName))
        {
            Add(list, ev.mCachedCallback, oneShot);
            return;
        }
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return;
        }
        foreach (EventDelegate del in list)
            if (del != null && del.Equals(ev)) return;
        EventDelegate copy = new EventDelegate(ev.target, ev.methodName);
        copy.mCachedCallback = ev.mCachedCallback;
        copy.oneShot = oneShot;
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
