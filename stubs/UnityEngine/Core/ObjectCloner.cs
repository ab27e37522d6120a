// Stands in for the Unity engine's object copying behind Object.Instantiate: a GameObject is copied
// with its children and components; the components' serialized fields (public or [SerializeField],
// not [NonSerialized]) are copied, references to objects inside the copied tree point to the copies,
// lists/arrays and [Serializable] classes are copied deeply, other references are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp != null)
                go = comp.gameObject;
            if (go == null)
                return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CopyTree(go, map);
            Transform t = copy.transform;
            if (position.HasValue)
                t.position = position.Value;
            if (rotation.HasValue)
                t.rotation = rotation.Value;
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform))
                    CopyFields(from, pair.Value, map, 0);
            }
            copy.name = go.name + "(Clone)";
            Object result = comp != null ? map[comp] : copy;
            // the copies come alive now (Awake/OnEnable), root first
            if (copy.activeInHierarchy)
                EngineLoop.Activate(copy);
            return result;
        }

        static GameObject CopyTree(GameObject go, Dictionary<Object, Object> map)
        {
            GameObject copy = GameObject.CreateWithTransform(go.name, go.transform.GetType());
            map[go] = copy;
            copy.tag = go.tag;
            copy.layer = go.layer;
            copy.hideFlags = go.hideFlags;
            if (!go.activeSelf)
                copy.SetActive(false);
            CopyTransform(go.transform, copy.transform);
            map[go.transform] = copy.transform;
            foreach (Component c in go.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component componentCopy = (Component)Activator.CreateInstance(c.GetType(), true);
                componentCopy.Attach(copy);
                copy.components.Add(componentCopy);
                Behaviour b = c as Behaviour;
                if (b != null && !b.enabled)
                    ((Behaviour)componentCopy).SetEnabledQuietly(false);
                map[c] = componentCopy;
            }
            foreach (Transform child in go.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyTransform(Transform from, Transform to)
        {
            to.m_LocalPosition = from.m_LocalPosition;
            to.m_LocalRotation = from.m_LocalRotation;
            to.m_LocalScale = from.m_LocalScale;
            RectTransform rf = from as RectTransform;
            RectTransform rt = to as RectTransform;
            if (rf != null && rt != null)
            {
                rt.anchorMin = rf.anchorMin;
                rt.anchorMax = rf.anchorMax;
                rt.pivot = rf.pivot;
                rt.sizeDelta = rf.sizeDelta;
                rt.anchoredPosition3D = rf.anchoredPosition3D;
            }
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)NewInstance(original.GetType());
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            map[original] = copy;
            CopyFields(original, copy, map, 0);
            if (IsEngineType(original.GetType()))
                for (Type t = original.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsInitOnly && !f.IsNotSerialized)
                            f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            ScriptableObject so = copy as ScriptableObject;
            if (so != null)
                so.Created();
            return copy;
        }

        // Made with its parameterless constructor (field initializers run) when it has one.
        static object NewInstance(Type t)
        {
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            if (o is Object)
                typeof(Object).GetConstructor(Type.EmptyTypes).Invoke(o, null);
            return o;
        }

        static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engineComponent = IsEngineType(t) && typeof(Object).IsAssignableFrom(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    if (!engineComponent && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                        continue;
                    object value = f.GetValue(from);
                    object copied;
                    if (CopyValue(value, f.FieldType, map, depth, engineComponent, out copied))
                        f.SetValue(to, copied);
                }
            }
        }

        // Returns false when the value is not one the engine serializes (the copy keeps its own).
        static bool CopyValue(object value, Type fieldType, Dictionary<Object, Object> map, int depth, bool anyType, out object copied)
        {
            copied = value;
            // A null array, list or [Serializable] class field stays null in the copy here;
            // Unity's serializer has no null for these and gives the copy an empty array or list
            // or a default instance instead.
            if (value == null)
                return !fieldType.IsValueType;
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType)
                return true;
            Object obj = value as Object;
            if (obj != null || value is Object)
            {
                Object mapped;
                if (!ReferenceEquals(obj, null) && map.TryGetValue(obj, out mapped))
                    copied = mapped;
                return true;
            }
            if (depth > 7)
                return false;
            if (vt.IsArray)
            {
                Array src = (Array)value;
                if (src.Rank != 1)
                    return anyType;
                Array dst = Array.CreateInstance(vt.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    if (CopyValue(src.GetValue(i), vt.GetElementType(), map, depth + 1, anyType, out e))
                        dst.SetValue(e, i);
                }
                copied = dst;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList dst = (IList)Activator.CreateInstance(vt);
                Type et = vt.GetGenericArguments()[0];
                foreach (object item in src)
                {
                    object e;
                    dst.Add(CopyValue(item, et, map, depth + 1, anyType, out e) ? e : null);
                }
                copied = dst;
                return true;
            }
            // The copy is made with the value's runtime type, so a derived instance held in a
            // base-typed field keeps its derived type; Unity serializes such a field by its
            // declared type and drops the derived part.
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt) && !(value is Type))
            {
                object dst = NewInstance(vt);
                CopyFields(value, dst, map, depth + 1);
                copied = dst;
                return true;
            }
            return anyType;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object x, Object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(Object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
