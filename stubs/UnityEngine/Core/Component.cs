// Stands in for the Unity engine's Component, Behaviour and MonoBehaviour: scripts attached to a
// GameObject; EngineLoop calls their messages (Awake, OnEnable, Start, Update, ...) and runs their
// coroutines and invokes.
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

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return owner.tag == tag;
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return owner.GetComponent(type);
        }

        public Component[] GetComponents(Type type)
        {
            return owner.GetComponents(type);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            owner.GetComponents(results);
        }

        public Component GetComponentInChildren(Type t)
        {
            return owner.GetComponentInChildren(t);
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type t)
        {
            return owner.GetComponentsInChildren(t);
        }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive)
        {
            return owner.GetComponentsInChildren(t, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            owner.GetComponentsInChildren(includeInactive, results);
        }

        public Component GetComponentInParent(Type t)
        {
            return owner.GetComponentInParent(t);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>()
        {
            return owner.GetComponentsInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return owner.GetComponentsInParent<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            owner.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            owner.SendMessage(methodName, value, options);
        }

        public void SendMessageUpwards(string methodName)
        {
            owner.SendMessageUpwards(methodName);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            owner.SendMessageUpwards(methodName, value);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            owner.SendMessageUpwards(methodName, options);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            owner.SendMessageUpwards(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            owner.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            owner.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, options);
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
        [NonSerialized] internal readonly List<EngineLoop.PendingInvoke> invokes = new List<EngineLoop.PendingInvoke>();

        public bool useGUILayout { get; set; }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Messages.CallForEnumerator(this, methodName, value);
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return StartCoroutine(routine);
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

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.methodName == methodName)
                    c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                c.Stop();
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.methodName == methodName);
        }

        public bool IsInvoking()
        {
            return invokes.Count > 0;
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.methodName == methodName);
        }
    }
}
