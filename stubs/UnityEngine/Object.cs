// Stand-in for UnityEngine.Object: identity, name, destroyed-is-null, Instantiate/Destroy/Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceID;

        private readonly int m_InstanceID;
        private string m_Name;
        // True while the engine side of the object exists. A component made with `new` has none
        // (Unity compares such an object equal to null), a destroyed object has none any more.
        internal bool m_Alive;
        internal bool m_Destroyed;

        public Object()
        {
            m_InstanceID = ++s_NextInstanceID;
            m_Alive = !(this is Component);
        }

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal virtual string GetNameInternal() { return m_Name ?? string.Empty; }
        internal virtual void SetNameInternal(string value) { m_Name = value; }

        public int GetInstanceID() { return m_InstanceID; }

        internal bool IsNull() { return !m_Alive || m_Destroyed; }

        public override string ToString()
        {
            if (IsNull()) return "null";
            return name + " (" + GetType().ToString() + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (ReferenceEquals(o, null) && other != null) return false;
            return CompareObjects(this, o);
        }

        public override int GetHashCode() { return m_InstanceID; }

        private static bool CompareObjects(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsNull();
            bool bNull = ReferenceEquals(b, null) || b.IsNull();
            if (aNull && bNull) return true;
            if (aNull || bNull) return false;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) { return CompareObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareObjects(x, y); }
        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.IsNull(); }

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Instantiate(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCloner.Instantiate(original, null, true, position, rotation);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return ObjectCloner.Instantiate(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        // ---- Destroy ----

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.IsNull()) return;
            Scene.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.IsNull()) return;
            Scene.DestroyNow(obj);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            DestroyImmediate(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DestroyObject(Object obj, float t)
        {
            Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (!target) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Scene.FindObjectsOfType(type))
                return o;
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Scene.FindObjectsOfType(type).ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<Object> found = Scene.FindObjectsOfType(typeof(T));
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++) result[i] = (T)found[i];
            return result;
        }
    }
}
