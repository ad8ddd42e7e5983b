// Stand-in for UnityEngine.Object: name, destroyed-is-null, Instantiate/Destroy/Find.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        // False for a component made with `new` (Unity compares it equal to null) and once destroyed.
        internal bool m_Alive;
        internal bool m_Destroyed;

        public Object()
        {
            m_Alive = !(this is Component);
        }

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal virtual string GetNameInternal() { return m_Name ?? string.Empty; }
        internal virtual void SetNameInternal(string value) { m_Name = value; }

        internal bool IsNull() { return !m_Alive || m_Destroyed; }

        public override string ToString()
        {
            if (IsNull()) return "null";
            return name + " (" + GetType().ToString() + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object ? CompareObjects(this, (Object)other) : other == null && IsNull();
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        private static bool CompareObjects(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsNull();
            bool bNull = ReferenceEquals(b, null) || b.IsNull();
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) { return CompareObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareObjects(x, y); }
        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.IsNull(); }

        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Instantiate(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCloner.Instantiate(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Scene.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) Scene.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.m_DontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Scene.FindObjectsOfType(typeof(T)))
                return (T)o;
            return null;
        }
    }
}
