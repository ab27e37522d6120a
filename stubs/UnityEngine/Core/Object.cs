// Stands in for the Unity engine's UnityEngine.Object: the base of every engine object. A destroyed
// object compares equal to null and converts to false, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId;

        [NonSerialized] readonly int instanceId = --nextInstanceId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool destroyPending;
        [NonSerialized] string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        // Called once when the engine destroys this object (after the scripts' OnDestroy).
        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)ObjectCloner.Clone(original, null, null);
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
                return;
            EngineLoop.ScheduleDestroy(obj, 0f);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
                return;
            EngineLoop.DestroyObject(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target))
                return;
            GameObject go = target as GameObject;
            if (go == null && target is Component)
                go = ((Component)target).gameObject;
            if (go != null)
                go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.FindObjects(type))
                return o;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        // The array's element type is the type asked for, so it may be cast to that array type.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>(EngineLoop.FindObjects(type));
            Object[] result = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, found.Count) : new Object[found.Count];
            found.CopyTo(result);
            return result;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in EngineLoop.FindObjects(typeof(T)))
                found.Add((T)o);
            return found.ToArray();
        }
    }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }
}
