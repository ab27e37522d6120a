// Stands in for the Unity engine's UnityEvent and UnityAction (namespace UnityEngine.Events): events
// holding listeners that code adds and removes, invoked in the order they were added. Listeners set
// in the editor ("persistent" ones, a method of an object, with the event's argument or one set with
// it) are serialized with the event, so a copy of a prefab calls its own copies; they come first. A
// host or test that makes a scene's or prefab's objects sets them as the editor does, through
// UnityEditor.Events.UnityEventTools.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> listeners = new List<Delegate>();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        public int GetPersistentEventCount()
        {
            return m_PersistentCalls.Count;
        }

        public Object GetPersistentTarget(int index)
        {
            return m_PersistentCalls[index].m_Target;
        }

        internal void AddPersistentCall(Delegate call, Type argumentType, object argument)
        {
            if (!(call.Target is Object))
                throw new ArgumentException("A persistent listener is a method of an engine object.");
            m_PersistentCalls.Add(new PersistentCall
            {
                m_Target = (Object)call.Target,
                m_MethodName = call.Method.Name,
                m_ArgumentType = argumentType == null ? null : argumentType.AssemblyQualifiedName,
                m_StringArgument = argument as string,
                m_ObjectArgument = argument as Object,
                m_IntArgument = argument is int ? (int)argument : 0,
                m_FloatArgument = argument is float ? (float)argument : 0f,
                m_BoolArgument = argument is bool && (bool)argument,
            });
        }

        // The persistent listeners, each with its set argument or else the event's arguments; one
        // whose target is destroyed is skipped.
        protected void InvokePersistent(Type[] types, object[] arguments)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null)
                    continue;
                Type argumentType = call.m_ArgumentType == null ? null : Type.GetType(call.m_ArgumentType);
                MethodInfo method = call.m_Target.GetType().GetMethod(call.m_MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, argumentType == null ? types : new[] { argumentType }, null);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(call.m_Target, argumentType == null ? arguments : new[] { call.Argument(argumentType) });
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        protected void AddDelegate(Delegate listener)
        {
            if (listener != null)
                listeners.Add(listener);
        }

        protected void RemoveDelegate(Delegate listener)
        {
            listeners.RemoveAll(l => l.Equals(listener));
        }

        // A copy is walked, so listeners added or removed by a listener count from the next Invoke.
        // A listener whose target is a destroyed engine object is skipped.
        protected Delegate[] LiveListeners()
        {
            List<Delegate> live = new List<Delegate>(listeners.Count);
            foreach (Delegate d in listeners)
            {
                Object target = d.Target as Object;
                if (d.Target is Object && target == null)
                    continue;
                live.Add(d);
            }
            return live.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveDelegate(call);
        }

        public void Invoke()
        {
            InvokePersistent(Type.EmptyTypes, new object[0]);
            foreach (Delegate d in LiveListeners())
                ((UnityAction)d)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveDelegate(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new[] { typeof(T0) }, new object[] { arg0 });
            foreach (Delegate d in LiveListeners())
                ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        // Null: the method takes the event's arguments; else the type of the argument set with it.
        public string m_ArgumentType;
        public Object m_ObjectArgument;
        public string m_StringArgument;
        public int m_IntArgument;
        public float m_FloatArgument;
        public bool m_BoolArgument;

        internal object Argument(Type type)
        {
            if (type == typeof(int))
                return m_IntArgument;
            if (type == typeof(float))
                return m_FloatArgument;
            if (type == typeof(bool))
                return m_BoolArgument;
            if (type == typeof(string))
                return m_StringArgument;
            return m_ObjectArgument;
        }
    }
}

namespace UnityEditor.Events
{
    using UnityEngine;
    using UnityEngine.Events;

    // The editor's wiring of an event to a method of a scene's or prefab's object (a persistent listener).
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call)
        {
            unityEvent.AddPersistentCall(call, null, null);
        }

        public static void AddPersistentListener<T0>(UnityEvent<T0> unityEvent, UnityAction<T0> call)
        {
            unityEvent.AddPersistentCall(call, null, null);
        }

        public static void AddBoolPersistentListener(UnityEventBase unityEvent, UnityAction<bool> call, bool argument)
        {
            unityEvent.AddPersistentCall(call, typeof(bool), argument);
        }

        public static void AddIntPersistentListener(UnityEventBase unityEvent, UnityAction<int> call, int argument)
        {
            unityEvent.AddPersistentCall(call, typeof(int), argument);
        }

        public static void AddStringPersistentListener(UnityEventBase unityEvent, UnityAction<string> call, string argument)
        {
            unityEvent.AddPersistentCall(call, typeof(string), argument);
        }

        public static void AddObjectPersistentListener<T>(UnityEventBase unityEvent, UnityAction<T> call, T argument) where T : Object
        {
            unityEvent.AddPersistentCall(call, typeof(T), argument);
        }
    }
}
