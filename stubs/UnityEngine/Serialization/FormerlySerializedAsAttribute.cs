// Stands in for the Unity engine's namespace UnityEngine.Serialization, which 005 imports; the
// attribute names the field's earlier name for the engine's serializer, which is not here.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
