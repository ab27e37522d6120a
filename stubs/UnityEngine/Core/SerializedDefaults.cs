// Stands in for what the Unity engine's serializer does to a new component or ScriptableObject: its
// serialized fields (public or [SerializeField]; not [NonSerialized], static or readonly) that are null
// and of a type the engine serializes get a value: strings "", arrays empty, List<T> empty, and
// [Serializable] classes (UnityEvent subclasses among them) a new instance whose own fields are
// filled the same way, down to the engine's depth limit. References to engine objects stay null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedDefaults
    {
        const int MaxDepth = 7;

        internal static void Fill(Object created)
        {
            Fill(created, 0);
        }

        static void Fill(object target, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                // the engine's own classes set up their fields themselves
                if (t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t))
                    continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral)
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                        continue;
                    if (!IsSerialized(f.FieldType, depth))
                        continue;
                    object value = f.GetValue(target);
                    if (value == null)
                        value = NewValue(f.FieldType);
                    if (value == null || f.FieldType.IsPrimitive || f.FieldType.IsEnum)
                        continue;
                    if (IsPlainClass(f.FieldType) && depth < MaxDepth)
                        Fill(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        static object NewValue(Type t)
        {
            if (t == typeof(string))
                return "";
            if (t.IsArray)
                return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t))
                return Activator.CreateInstance(t);
            if (IsPlainClass(t) && !t.IsValueType)
            {
                // made with its parameterless constructor when it has one, else left unconstructed
                if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    return Activator.CreateInstance(t, true);
                return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            }
            return null;
        }

        static bool IsSerialized(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsElement(t.GetElementType(), depth);
            if (IsList(t))
                return IsElement(t.GetGenericArguments()[0], depth);
            return IsPlainClass(t) && depth < MaxDepth;
        }

        // Arrays and lists of arrays or lists are not serialized.
        static bool IsElement(Type t, int depth)
        {
            return !t.IsArray && !IsList(t) && IsSerialized(t, depth + 1);
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        // [Serializable] classes and structs outside the runtime library; not abstract, not generic.
        static bool IsPlainClass(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t.IsInterface || t.IsAbstract || t.IsGenericType || t.IsArray || t.IsPointer)
                return false;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
                return false;
            if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System")))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }
    }
}
