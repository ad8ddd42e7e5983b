// Stand-in for Unity's player loop: the loaded scene's roots, lifecycle messages, frames, destroys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<MonoBehaviour> s_InvokeOwners = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo[]> s_MethodCache = new Dictionary<string, MethodInfo[]>();
        private static readonly object s_MessageLock = new object();
        private static readonly List<string[]> s_PendingMessages = new List<string[]>();
        private static string s_PendingLevel;
        internal static bool s_InFrame;
        private static bool s_Loading;

        // ---- roots and scene membership ----

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go)) s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static List<GameObject> Roots { get { return s_Roots; } }

        internal static void SetInScene(GameObject go, bool inScene)
        {
            go.m_InScene = inScene;
            foreach (Transform c in go.transform.m_Children)
                SetInScene(c.gameObject, inScene);
        }

        // Puts a tree built outside the scene (view, clone) into it and wakes it.
        internal static void Adopt(GameObject root)
        {
            SetInScene(root, true);
            AddRoot(root);
            RefreshActive(root);
        }

        internal static IEnumerable<GameObject> AllSceneObjects(bool includeInactive)
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                foreach (GameObject go in Walk(root, includeInactive))
                    yield return go;
            }
        }

        internal static IEnumerable<GameObject> Walk(GameObject go, bool includeInactive)
        {
            if (go.IsNull()) yield break;
            if (!includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (Transform c in go.transform.m_Children.ToArray())
            {
                foreach (GameObject g in Walk(c.gameObject, includeInactive))
                    yield return g;
            }
        }

        internal static GameObject FindActive(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in AllSceneObjects(false))
            {
                if (go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.gameObject.name != parts[i]) { match = false; break; }
                }
                if (match && fromRoot && t.parent != null) match = false;
                if (match) return go;
            }
            return null;
        }

        internal static List<Object> FindObjectsOfType(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in AllSceneObjects(false))
            {
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.m_Components)
                    if (!c.IsNull() && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        // ---- activation ----

        // Tells every object of the subtree whose active state changed: Awake/OnEnable or OnDisable.
        internal static void RefreshActive(GameObject go)
        {
            List<GameObject> subtree = new List<GameObject>(Walk(go, true));
            foreach (GameObject g in subtree)
            {
                if (g.IsNull()) continue;
                bool now = g.m_InScene && g.activeInHierarchy;
                if (now == g.m_NotifiedActive) continue;
                g.m_NotifiedActive = now;
                foreach (Component c in g.LiveComponents())
                {
                    if (now) Activate(c);
                    else Deactivate(c);
                    if (g.IsNull() || g.m_NotifiedActive != now) break;
                }
            }
        }

        private static void Activate(Component c)
        {
            if (c.IsNull()) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour) CallMessage(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.m_Enabled && !c.IsNull() && c.m_GameObject.m_NotifiedActive)
            {
                if (c is MonoBehaviour) CallMessage(c, "OnEnable");
                else if (c is Camera) ((Camera)c).Register(true);
            }
        }

        private static void Deactivate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.m_Enabled && c.m_Awoken)
            {
                if (c is MonoBehaviour) CallMessage(c, "OnDisable");
                else if (c is Camera) ((Camera)c).Register(false);
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) mb.StopAllCoroutines();
        }

        internal static void OnComponentAdded(Component c)
        {
            if (c.m_GameObject != null && c.m_GameObject.m_NotifiedActive) Activate(c);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || !b.m_GameObject.m_NotifiedActive || !b.m_Awoken || b.IsNull()) return;
            if (b is MonoBehaviour) CallMessage(b, b.m_Enabled ? "OnEnable" : "OnDisable");
            else if (b is Camera) ((Camera)b).Register(b.m_Enabled);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c.m_GameObject != null && c.m_GameObject.m_NotifiedActive) Deactivate(c);
                if (c.m_Awoken && c is MonoBehaviour) CallMessage(c, "OnDestroy");
                ClearBehaviour(c);
                if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            obj.m_Destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> subtree = new List<GameObject>(Walk(go, true));
            foreach (GameObject g in subtree)
            {
                if (!g.m_NotifiedActive) continue;
                g.m_NotifiedActive = false;
                foreach (Component c in g.LiveComponents()) Deactivate(c);
            }
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.LiveComponents())
                {
                    if (c.m_Awoken && c is MonoBehaviour) CallMessage(c, "OnDestroy");
                }
            }
            if (go.m_Destroyed) return;
            Transform p = go.transform.parent;
            if (p != null) p.m_Children.Remove(go.transform);
            else RemoveRoot(go);
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.m_Components)
                {
                    ClearBehaviour(c);
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
        }

        private static void ClearBehaviour(Component c)
        {
            if (c is Camera) ((Camera)c).Register(false);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            mb.StopAllCoroutines();
            mb.CancelInvoke();
        }

        private static void ProcessDestroys()
        {
            if (s_Destroys.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            foreach (var d in s_Destroys.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    due.Add(d);
                    s_Destroys.Remove(d);
                }
            }
            foreach (var d in due) DestroyNow(d.Key);
        }

        // ---- levels ----

        // Inside a frame (or a level load) the load waits for the end of the frame; from the host it is done at once.
        internal static void LoadLevel(string name)
        {
            if (s_InFrame || s_Loading) s_PendingLevel = name;
            else DoLoadLevel(name);
        }

        private static void DoLoadLevel(string name)
        {
            List<GameObject> scene = ViewLoader.LoadScene(name);
            s_Loading = true;
            try
            {
                foreach (GameObject root in s_Roots.ToArray())
                {
                    if (!root.m_DontDestroyOnLoad) DestroyNow(root);
                }
                Application.s_LoadedLevelName = name;
                foreach (GameObject root in scene) Adopt(root);
            }
            finally
            {
                s_Loading = false;
            }
        }

        // ---- coroutines and invokes ----

        internal static void StartCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
            co.Step();
        }

        internal static void RemoveCoroutine(Coroutine co)
        {
            s_Coroutines.Remove(co);
        }

        internal static void TrackInvokes(MonoBehaviour mb)
        {
            if (!s_InvokeOwners.Contains(mb)) s_InvokeOwners.Add(mb);
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.IsReady()) co.Step();
            }
        }

        private static void RunInvokes()
        {
            foreach (MonoBehaviour mb in s_InvokeOwners.ToArray())
            {
                if (mb.IsNull())
                {
                    s_InvokeOwners.Remove(mb);
                    continue;
                }
                foreach (InvokeTimer t in mb.m_Invokes.ToArray())
                {
                    if (t.Cancelled || t.Due > Time.time) continue;
                    if (t.Repeat > 0f) t.Due += t.Repeat;
                    else mb.m_Invokes.Remove(t);
                    CallMessage(mb, t.MethodName);
                    if (mb.IsNull()) break;
                }
                if (mb.m_Invokes.Count == 0) s_InvokeOwners.Remove(mb);
            }
        }

        // ---- messages ----

        // Queues a message from outside the main thread (UnitySendMessage); delivered next frame.
        internal static void QueueMessage(string objectName, string method, string message)
        {
            lock (s_MessageLock) s_PendingMessages.Add(new[] { objectName, method, message });
        }

        private static void DeliverQueuedMessages()
        {
            string[][] pending;
            lock (s_MessageLock)
            {
                pending = s_PendingMessages.ToArray();
                s_PendingMessages.Clear();
            }
            foreach (string[] m in pending) UnityHost.SendMessageTo(m[0], m[1], m[2]);
        }

        // Calls the named method on every script of an active object; true if one had it.
        internal static bool Deliver(GameObject go, string methodName, object value, bool hasValue)
        {
            bool any = false;
            if (go.IsNull() || !go.activeInHierarchy) return false;
            foreach (Component c in go.LiveComponents())
            {
                if (!(c is MonoBehaviour)) continue;
                if (FindMethods(c.GetType(), methodName).Length == 0) continue;
                any = true;
                CallMethod(c, methodName, value, hasValue);
            }
            return any;
        }

        internal static void CallMessage(Component c, string methodName)
        {
            CallMethod(c, methodName, null, false);
        }

        internal static MethodInfo[] FindMethods(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MethodInfo[] found;
            lock (s_MethodCache)
            {
                if (s_MethodCache.TryGetValue(key, out found)) return found;
            }
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                    // An override of a method already found in a derived class is the same message.
                    bool shadowed = false;
                    foreach (MethodInfo f in list)
                        if (f.GetParameters().Length == m.GetParameters().Length) shadowed = true;
                    if (!shadowed) list.Add(m);
                }
            }
            found = list.ToArray();
            lock (s_MethodCache) s_MethodCache[key] = found;
            return found;
        }

        // Calls a method by name (any access level) with 0 or 1 argument; exceptions are logged.
        internal static object CallMethod(object target, string methodName, object value, bool hasValue)
        {
            MethodInfo[] methods = FindMethods(target.GetType(), methodName);
            if (methods.Length == 0) return null;
            MethodInfo chosen = null;
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == (hasValue ? 1 : 0)) chosen = m;
            if (chosen == null) chosen = methods[0];
            ParameterInfo[] ps = chosen.GetParameters();
            object[] args = ps.Length == 0 ? new object[0] : new[] { ConvertArgument(value, ps[0].ParameterType) };
            try
            {
                return chosen.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        private static object ConvertArgument(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ---- the frame ----

        internal static void Frame()
        {
            // A frame here sends only Start, Update and LateUpdate, with coroutines, invokes and
            // destroys between them, while Unity's loop also sends FixedUpdate, OnGUI and
            // rendering messages, which no script ever receives in this stub.
            s_InFrame = true;
            try
            {
                Time.BeginFrame();
                Input.BeginFrame();
                DeliverQueuedMessages();

                List<MonoBehaviour> scripts = LiveScripts();
                foreach (MonoBehaviour mb in scripts)
                {
                    if (mb.m_Started || !Runs(mb)) continue;
                    mb.m_Started = true;
                    CallMessage(mb, "Start");
                }
                foreach (MonoBehaviour mb in scripts)
                {
                    if (mb.m_Started && Runs(mb)) CallMessage(mb, "Update");
                }
                RunCoroutines();
                RunInvokes();
                foreach (MonoBehaviour mb in LiveScripts())
                {
                    if (mb.m_Started && Runs(mb)) CallMessage(mb, "LateUpdate");
                }
                ProcessDestroys();
                if (s_PendingLevel != null)
                {
                    string level = s_PendingLevel;
                    s_PendingLevel = null;
                    DoLoadLevel(level);
                }
            }
            finally
            {
                s_InFrame = false;
                Input.EndFrame();
                Time.Advance();
            }
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return !mb.IsNull() && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject != null && mb.m_GameObject.m_NotifiedActive;
        }

        private static List<MonoBehaviour> LiveScripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllSceneObjects(false))
            {
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.IsNull()) list.Add(mb);
                }
            }
            return list;
        }

        internal static void Quit()
        {
            foreach (GameObject go in AllSceneObjects(false))
            {
                foreach (Component c in go.LiveComponents())
                {
                    if (c is MonoBehaviour) CallMessage(c, "OnApplicationQuit");
                }
            }
        }

        // Forgets the whole scene at once, without calling any script.
        internal static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                foreach (GameObject g in Walk(root, true))
                {
                    foreach (Component c in g.m_Components)
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null)
                        {
                            mb.m_Coroutines.Clear();
                            mb.m_Invokes.Clear();
                        }
                        c.m_Destroyed = true;
                    }
                    g.m_Destroyed = true;
                    g.m_NotifiedActive = false;
                }
            }
            s_Roots.Clear();
            s_Coroutines.Clear();
            s_InvokeOwners.Clear();
            s_Destroys.Clear();
            s_PendingLevel = null;
            lock (s_MessageLock) s_PendingMessages.Clear();
            s_InFrame = false;
            s_Loading = false;
        }
    }
}
