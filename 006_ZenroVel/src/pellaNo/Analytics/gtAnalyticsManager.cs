namespace pellaNo.Analytics
{
    using System.Collections.Generic;

	using pellaNo.Objects;

	/// Singleton class to handle the native additions to Unity analytics services.
	public class gtAnalyticsManager : gtStaticComponent<gtAnalyticsManager>
	{
        /// <summary>
        /// Event receive callback definition.
        /// </summary>
        public delegate void EventReceiveCb(string eventName,  Dictionary<string, string> eventData);
        
        /// <summary>
        /// Event receive callbacks.
        /// </summary>
        private List<EventReceiveCb> eventReceiveCallbacks;
        
        /// <summary>
        /// Addses the event recieve delegate.
        /// </summary>
        /// <param name='callback'>
        /// Callback.
        /// </param>
        public void AddEventRecieveDelegate(EventReceiveCb callback)
        {
            // The list is created in OnAwake, so adding before Awake throws.
            this.eventReceiveCallbacks.Add(callback);                              
        }

        /// <summary>
        /// Raises the awake event.
        /// </summary>
        protected override void OnAwake()
        {
            this.eventReceiveCallbacks = new List<EventReceiveCb>();
        }
         
        /// <summary>
        /// Triggers the event.
        /// </summary>
        /// <param name='eventName'>
        /// Event name.
        /// </param>
        /// <param name='eventData'>
        /// Event data.
        /// </param>
        public void TriggerEvent(string eventName,  Dictionary<string, string> eventData)
        {
            // Callbacks run in the order they were added; one that throws stops the rest.
            for( int i = 0; i < this.eventReceiveCallbacks.Count; i++ ) {
                this.eventReceiveCallbacks[i](eventName, eventData);                
            }       
        }
	}
}
