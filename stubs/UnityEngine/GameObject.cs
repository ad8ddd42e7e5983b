// Stand-in for UnityEngine.GameObject: components, active state, messages and the Find helpers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // The active state the components were last told about (Awake/OnEnable/OnDisable).
        internal bool m_NotifiedActive;
        internal bool m_InScene;
        internal bool m_DontDestroyOnLoad;
        private Transform m_Transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Transform.m_Alive = true;
            m_Components.Add(m_Transform);
            if (inScene)
            {
                m_InScene = true;
                Scene.AddRoot(this);
                Scene.RefreshActive(this);
            }
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag = "Untagged";

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (IsNull() || !m_ActiveSelf) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Scene.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            Scene.OnComponentAdded(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            c.m_Alive = true;
            m_Components.Add(c);
        }

        internal IEnumerable<Component> LiveComponents()
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (!c.IsNull() && c.m_GameObject == this) yield return c;
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.IsNull()) return c;
            }
            return null;
        }

        // Unity's rules: the object itself included, inactive ones skipped.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_Components)
                if (c is T && !c.IsNull()) list.Add((T)(object)c);
            foreach (Transform child in m_Transform.m_Children.ToArray())
                child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Scene.Deliver(this, methodName, value, true);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
                Scene.Deliver(t.gameObject, methodName, null, false);
        }

        public static GameObject Find(string name)
        {
            return Scene.FindActive(name);
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Scene.AllSceneObjects(false))
                if (go.tag == tag) return go;
            return null;
        }
    }
}
