// Stands in for the Unity engine's ExecuteEvents (namespace UnityEngine.EventSystems): sends an event
// to the components of one GameObject that implement the handler interface.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().ToString(), typeof(T)));
            return result;
        }

        // Every enabled component of the target that implements T gets the call, in component
        // order; a handler that throws is logged and the others still run. Returns whether any
        // handler was found.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null)
                return false;

            List<T> handlers = new List<T>();
            foreach (Component c in target.GetComponents<Component>())
            {
                if (!(c is T))
                    continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                    continue;
                handlers.Add((T)(object)c);
            }

            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        internal static readonly EventFunction<ISelectHandler> selectHandler =
            delegate (ISelectHandler handler, BaseEventData eventData) { handler.OnSelect(eventData); };

        internal static readonly EventFunction<IDeselectHandler> deselectHandler =
            delegate (IDeselectHandler handler, BaseEventData eventData) { handler.OnDeselect(eventData); };
    }
}
