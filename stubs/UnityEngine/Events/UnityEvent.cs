// Stands in for the Unity engine's UnityEvent and UnityAction (namespace UnityEngine.Events): events
// holding listeners that code adds and removes, invoked in the order they were added. Listeners set
// in the editor ("persistent" ones) are never set here, as scenes and prefabs are not written.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> listeners = new List<Delegate>();

        public int GetPersistentEventCount()
        {
            return 0;
        }

        public Object GetPersistentTarget(int index)
        {
            throw new ArgumentOutOfRangeException("index");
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
            foreach (Delegate d in LiveListeners())
                ((UnityAction<T0>)d)(arg0);
        }
    }
}
