// Stand-in for the Unity engine, written for this build: fills and copies the fields of scripts and engine components the way Unity's serializer does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        const int MaxDepth = 7;

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool shown = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (shown && !f.IsNotSerialized && !f.IsInitOnly)
                    {
                        yield return f;
                    }
                }
            }
        }

        static bool IsDataClass(Type t)
        {
            // Types in System namespaces such as List<T> fail this test, so a List<T> field is
            // neither created when null nor copied on Instantiate, unlike Unity, which serializes
            // List<T> fields.
            return t.IsClass && !t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable
                && (t.Namespace == null || !t.Namespace.StartsWith("System")) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        static object Filled(object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                return value ?? "";
            }
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Array array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Filled(array.GetValue(i), type.GetElementType(), depth), i);
                }
                return array;
            }
            if (IsDataClass(type) && depth < MaxDepth)
            {
                value = value ?? Activator.CreateInstance(type);
                Fill(value, depth + 1);
            }
            return value;
        }

        internal static void Fill(object target, int depth)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                f.SetValue(target, Filled(f.GetValue(target), f.FieldType, depth));
            }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component[]> pairs = new List<Component[]>();
            GameObject copy = CloneTree(original, map, pairs);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component[] pair in pairs)
            {
                foreach (FieldInfo f in Fields(pair[0].GetType()))
                {
                    object value;
                    if (Copy(f.GetValue(pair[0]), f.FieldType, map, 0, out value))
                    {
                        f.SetValue(pair[1], value);
                    }
                }
            }
            foreach (Component[] pair in pairs)
            {
                Behaviour b = pair[1] as Behaviour;
                if (b != null)
                {
                    b.enabled = ((Behaviour)pair[0]).enabled;
                    if (b.gameObject.activeInHierarchy)
                    {
                        Engine.Wake(b);
                    }
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component added = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(added);
                map[c] = added;
                pairs.Add(new[] { c, added });
            }
            foreach (Transform child in source.transform.Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                Vector3 p = childCopy.transform.localPosition;
                Quaternion r = childCopy.transform.localRotation;
                Vector3 s = childCopy.transform.localScale;
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = p;
                childCopy.transform.localRotation = r;
                childCopy.transform.localScale = s;
            }
            return copy;
        }

        static bool Copy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (value is Object)
            {
                Object mapped;
                if (map.TryGetValue((Object)value, out mapped))
                {
                    result = mapped;
                }
                return true;
            }
            if (value == null || type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object element;
                    Copy(source.GetValue(i), type.GetElementType(), map, depth, out element);
                    array.SetValue(element, i);
                }
                result = array;
                return true;
            }
            if (IsDataClass(type) && depth < MaxDepth)
            {
                result = Activator.CreateInstance(type);
                foreach (FieldInfo f in Fields(type))
                {
                    object fieldValue;
                    if (Copy(f.GetValue(value), f.FieldType, map, depth + 1, out fieldValue))
                    {
                        f.SetValue(result, fieldValue);
                    }
                }
                return true;
            }
            return false;
        }
    }
}
