using System;
using UnityEngine;


namespace pellaNo
{
    /// <summary>
    /// A touch on a UI or scene object: Type is an ETouchEvent_Type, Target the touched
    /// gameObject and Position the touch point (zero for button clicks).
    /// </summary>
    public class gtTouchEvent : gtEvent
    {
        public Vector3 Position;

        public gtTouchEvent(Enum type, Vector3 position, GameObject target)
            : base(type, target, null)
        {
            Position = position;
        }
    }
}
