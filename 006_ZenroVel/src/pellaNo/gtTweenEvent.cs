using System;
using UnityEngine;


namespace pellaNo
{
    /// <summary>
    /// The event a tween raises through its callback (gtTweenObject.WithCallback): Type is an
    /// ETweenEvent_Type, Target the tweened object's gameObject, UserData the callback's data.
    /// </summary>
    public class gtTweenEvent : gtEvent
    {
        public gtTweenEvent(Enum type, GameObject target, object userData)
            : base(type, target, userData)
        {
        }
    }
}
