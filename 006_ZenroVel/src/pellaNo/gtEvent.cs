using System;
using UnityEngine;

using pellaNo.Utilities;


#pragma warning disable 1591


namespace pellaNo
{
    /// <summary>
    /// Embodies data used to describe a gt framework event.  This class
    /// encapsulates all the various possible contexts in which a particular event can occur
    /// and is used by the various event handlers and systems for optimised
    /// event filtering.
    /// <para> A single event instance encapsulates the following components </para>
    /// * Event Target (GameObject the event is targeted at) </para>
    /// * Event Type (Enumerated Type that describes what this event means) </para>
    /// * Event UserData (Optional object used to encapsulate user-defined data for the event) </para>
    /// When an Event occurs, it is applied to the properties on this class 
    /// before being passed into the invoking Event
    /// Dispatchers
    /// <example> 
    /// gtEvent Example Usage
    /// EventSystem evtSys = EventSystem.Instance;
    /// evtSys.AddEventListener(ExampleEnum.EventTypeOne, this.ExecuteEvent);
    /// To raise an event, simply use the Raise method on the EventSystem:
    /// EventSystem evtSys = EventSystem.Instance;
    /// evtSys.Raise( new gtEvent( ExampleEnum.EventTypeOne, this, null) ); 
    /// </example>
    /// </summary>
    public class gtEvent
    {
        /// <summary>
        /// Represents the <c> gameObject </c> the particular event is targeted at
        /// </summary>
        public GameObject Target;
        /// <summary>
        /// Enumerated Value used to represent the type of this event
        /// </summary>
        public Enum Type;
        /// <summary>
        /// Optional Object used to pass user-defined data to an event
        /// </summary>
        public object UserData;
        
        /// <summary>
        /// An event with no target and no user data.
        /// </summary>
        public gtEvent(Enum type) : this(type, null)
        {
        }
        /// <summary>
        /// Target is null, so this form suits events that are not aimed at a GameObject.
        /// </summary>
        public gtEvent(Enum type, object userData)
        {
            Type = type;
            UserData = userData;
            Target = null;
        }
        /// <summary>
        /// Construct a new Event with a given Type and user-defined Parameters
        /// </summary>
        /// <param name="Target"> <para> GameObject this Event is being Raised on </para> </param>
        /// <param name="type"> <para> The type - Indicates the event that has just occurred </para> </param>
        /// <param name="userData"> <para> Optional parameter used to pass data to this Event </para> </param>
        public gtEvent(Enum type, GameObject target, object userData)
        {
            Type = type;
            UserData = userData;
            Target = target;
        }
    }
}


#pragma warning restore 1591
