// Stands in for the Unity engine's Component, Behaviour and MonoBehaviour: scripts attached to a
// GameObject; EngineLoop calls their messages (Awake, OnEnable, Start, Update, ...) and runs their
// coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        [NonSerialized] internal bool awoken;

        internal void Attach(GameObject go)
        {
            owner = go;
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner == null ? null : owner.transformComponent; }
        }

        public override string name
        {
            get { return owner == null ? base.name : owner.name; }
            set
            {
                if (owner == null)
                    base.name = value;
                else
                    owner.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            owner.SendMessageUpwards(methodName, value);
        }

        public void BroadcastMessage(string methodName)
        {
            owner.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            owner.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, parameter, options);
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            if (owner != null)
                owner.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (owner != null && awoken && !destroyed && owner.activeInHierarchy)
                {
                    if (value)
                        EngineLoop.CallEnable(this);
                    else
                        EngineLoop.CallDisable(this);
                }
            }
        }

        internal void SetEnabledQuietly(bool value)
        {
            isEnabled = value;
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && owner != null && owner.activeInHierarchy; }
        }

        // Engine-side hooks for the engine's own components (the scripts' messages are found by name).
        internal virtual void EngineAwake()
        {
        }

        internal virtual void EngineEnable()
        {
        }

        internal virtual void EngineDisable()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.root == routine)
                    c.Stop();
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
                routine.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                c.Stop();
        }

    }
}
