// Stands in for the Unity engine's GameObject: a named node holding components, with a tag, a layer
// and an active state; it lives in the scene kept by EngineLoop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal Transform transformComponent;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            transformComponent.Attach(this);
            components.Add(transformComponent);
            EngineLoop.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        // Used by Instantiate: a bare object whose transform has the given type.
        internal static GameObject CreateWithTransform(string name, Type transformType)
        {
            return new GameObject(transformType, name);
        }

        GameObject(Type transformType, string name)
        {
            this.name = name;
            transformComponent = (Transform)Activator.CreateInstance(transformType, true);
            transformComponent.Attach(this);
            components.Add(transformComponent);
            EngineLoop.Register(this);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                    return false;
                Transform p = transformComponent.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            bool wasActive = activeInHierarchy;
            active = value;
            bool nowActive = activeInHierarchy;
            if (!wasActive && nowActive)
                EngineLoop.Activate(this);
            else if (wasActive && !nowActive)
                EngineLoop.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return transformComponent;
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type req = ((RequireComponent)a).m_Type0;
                if (req != null && GetComponent(req) == null && !req.IsAbstract)
                    AddComponent(req);
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (transformComponent.GetType() != componentType)
                    transformComponent = transformComponent.ReplaceWith(componentType);
                return transformComponent;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            components.Add(c);
            EngineLoop.ComponentAdded(c);
            return c;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c))
                    found.Add(c);
            return found.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        internal Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        internal Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return null;
            Component c = GetComponent(type);
            if (c != null)
                return c;
            foreach (Transform child in transformComponent.children)
            {
                c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null)
                    return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        internal Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        internal Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(GetComponents(type));
            foreach (Transform child in transformComponent.children)
                child.gameObject.CollectInChildren(type, includeInactive, found);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            Component[] found = GetComponentsInChildren(typeof(T), includeInactive);
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++)
                result[i] = (T)(object)found[i];
            return result;
        }

        internal Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComponent; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null)
                    return c;
            }
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        internal void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = Messages.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        }

        internal void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transformComponent; t != null; t = t.parent)
                received |= Messages.Send(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = Broadcast(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName, object parameter)
        {
            if (!activeInHierarchy)
                return false;
            bool received = Messages.Send(this, methodName, parameter);
            foreach (Transform child in transformComponent.children.ToArray())
                received |= child.gameObject.Broadcast(methodName, parameter);
            return received;
        }

        public static GameObject Find(string name)
        {
            if (name == null)
                return null;
            string path = name.StartsWith("/") ? name.Substring(1) : name;
            string[] parts = path.Split('/');
            foreach (GameObject go in EngineLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1])
                    continue;
                if (parts.Length == 1 && !name.StartsWith("/"))
                    return go;
                Transform t = go.transformComponent;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!name.StartsWith("/") || t.parent == null))
                    return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.AllGameObjects())
                if (go.activeInHierarchy && go.tag == tag)
                    return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.AllGameObjects())
                if (go.activeInHierarchy && go.tag == tag)
                    found.Add(go);
            return found.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            PrimitiveParts.Add(go, type);
            return go;
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            EngineLoop.Unregister(this);
        }
    }

    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
