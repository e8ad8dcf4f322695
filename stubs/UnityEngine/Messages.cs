// Stand-in for the Unity engine, written for this build: calls scripts' methods by name, as Unity's messages do.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

        static MethodInfo[] Named(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo[] found;
            if (!cache.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name == name && !m.IsGenericMethod && m.GetParameters().Length < 2
                            && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
                        {
                            list.Add(m);
                        }
                    }
                }
                found = list.ToArray();
                cache[key] = found;
            }
            return found;
        }

        static bool IsNumber(Type t)
        {
            return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short) || t == typeof(byte);
        }

        static bool Accepts(Type parameter, object value)
        {
            if (value == null)
            {
                return !parameter.IsValueType;
            }
            return parameter.IsInstanceOfType(value) || (IsNumber(parameter) && IsNumber(value.GetType()));
        }

        internal static MethodInfo Find(Type type, string name, object value, bool hasValue)
        {
            MethodInfo none = null;
            MethodInfo converted = null;
            foreach (MethodInfo m in Named(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    none = m;
                }
                else if (hasValue && Accepts(ps[0].ParameterType, value))
                {
                    if (value == null || ps[0].ParameterType.IsInstanceOfType(value))
                    {
                        return m;
                    }
                    converted = converted ?? m;
                }
            }
            return converted ?? none;
        }

        internal static void Invoke(Component target, MethodInfo method, object value)
        {
            if (method == null)
            {
                return;
            }
            object[] args = null;
            if (method.GetParameters().Length == 1)
            {
                Type p = method.GetParameters()[0].ParameterType;
                if (value != null && !p.IsInstanceOfType(value))
                {
                    double d = Convert.ToDouble(value);
                    value = Convert.ChangeType(p == typeof(float) || p == typeof(double) ? d : Math.Truncate(d), p);
                }
                args = new object[] { value };
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + " in " + target.GetType().Name + "." + method.Name + ": " + inner.Message);
            }
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options, bool children)
        {
            bool received = Deliver(go, name, value, hasValue, children);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
        }

        static bool Deliver(GameObject go, string name, object value, bool hasValue, bool children)
        {
            bool received = false;
            if (go.destroyed || !go.activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed)
                {
                    MethodInfo m = Find(c.GetType(), name, value, hasValue);
                    if (m != null)
                    {
                        received = true;
                        Invoke(c, m, value);
                    }
                }
            }
            if (children)
            {
                foreach (Transform child in go.transform.Children.ToArray())
                {
                    received |= Deliver(child.gameObject, name, value, hasValue, true);
                }
            }
            return received;
        }
    }
}
