// Stands in for the Unity engine's ScriptableObject: a data object outside the scene; Awake and
// OnEnable are called when it is created.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject()
        {
        }

        internal void Created()
        {
            EngineLoop.Register(this);
            Messages.Call(this, "Awake");
            Messages.Call(this, "OnEnable");
        }

        internal static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.Created();
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }
}
