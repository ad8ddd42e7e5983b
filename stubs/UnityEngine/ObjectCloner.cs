// Stand-in for Unity's Instantiate: deep copy of a GameObject tree through its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // Copies public and [SerializeField] fields of serializable types; references into the copied tree
    // point to the copies, also inside arrays, lists and [Serializable] classes.
    internal static class ObjectCloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, bool setPose, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (!source) throw new ArgumentException("The Object you want to instantiate is null.");

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(source, map, pairs);
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            clone.name = source.name + "(Clone)";
            if (setPose)
            {
                clone.transform.localPosition = position;
                clone.transform.localRotation = rotation;
            }
            else
            {
                clone.transform.localPosition = source.transform.position;
                clone.transform.localRotation = source.transform.rotation;
            }
            Scene.Adopt(clone);
            return map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.tag = src.tag;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.IsNull()) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.AttachComponent(copy);
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.m_Children)
            {
                if (child.gameObject.IsNull()) continue;
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                dst.transform.AddChildRaw(childCopy.transform);
            }
            return dst;
        }

        private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object value;
                if (TryCopyValue(f.GetValue(src), f.FieldType, map, out value)) f.SetValue(dst, value);
            }
        }

        private static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] found;
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out found)) return found;
            }
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    list.Add(f);
                }
            }
            found = list.ToArray();
            lock (s_Fields) s_Fields[type] = found;
            return found;
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool TryCopyValue(object value, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = null;
            if (value == null) return true;
            Object uo = value as Object;
            if (uo != null)
            {
                Object mapped;
                result = map.TryGetValue(uo, out mapped) ? mapped : uo;
                return true;
            }
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal)
            {
                result = value;
                return true;
            }
            if (vt.IsArray)
            {
                Array a = (Array)value;
                Type et = vt.GetElementType();
                Array copy = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object item;
                    if (TryCopyValue(a.GetValue(i), et, map, out item)) copy.SetValue(item, i);
                }
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(vt);
                foreach (object o in (IList)value)
                {
                    object item;
                    if (TryCopyValue(o, et, map, out item)) copy.Add(item);
                }
                result = copy;
                return true;
            }
            if (vt.IsValueType)
            {
                result = value;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = CreateInstance(vt);
                CopyFields(value, copy, map);
                result = copy;
                return true;
            }
            return false;
        }

        private static object CreateInstance(Type t)
        {
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
