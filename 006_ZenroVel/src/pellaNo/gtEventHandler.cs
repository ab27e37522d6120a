using System;
using System.Collections.Generic;
using System.Reflection;

using pellaNo.Objects;


#pragma warning disable 1591


namespace pellaNo
{
    public class gtEventHandler
    {

        /// <summary>
        /// The method called when a registered callback event is triggered.
        /// </summary>
        public delegate void CallbackFunction(gtEvent pEvent);

        private List<CallbackInfo> callbackList;

        public gtEventHandler()
        {
            callbackList = new List<CallbackInfo>();
        }
		
        /// <summary>
        /// Registers a event to callback when raised on this object. 
        /// The function to execute has the signature:
        ///		[CODE] void CallbackFunction(gtEvent pEvent);   [/CODE]
        ///  replace should be set to false when the same function will recieve multiple callbacks for the same event type.
         /// </summary>
        public void AddCallback(Enum type, CallbackFunction func, 
                                object userData = null, bool replace = true)
        {
            if (replace)
            {
                for (int i = 0; i < callbackList.Count; i++)
                {
                    // Matching here uses object.Equals on the enum, so a listener already added
                    // for the same type and function has only its user data replaced instead of
                    // being added a second time.
                    if (object.Equals(callbackList[i].Type, type) && object.Equals(func, callbackList[i].Func))
                    {
                        callbackList[i].UserData = userData;
                        return;
					
                    }
                }
            }
		
			
            var info = new CallbackInfo(type, func, userData);
		
            callbackList.Add(info);
        }
		
        public void AddCallback(Enum type, System.Reflection.MethodInfo method, 
                                        object userData = null)
        {
            // The method must be static and match CallbackFunction; the final argument makes a
            // mismatch throw instead of returning null.
            AddCallback(type, (CallbackFunction)Delegate.CreateDelegate(typeof(CallbackFunction), method, true), userData);
        }
		

        /// <summary>
        /// Unregisters all callback events attached to this object of a specific event type.
        /// </summary>
        public void RemoveCallbacks(Enum type)
        {
            // Types are matched on both the enum type and its value, so equal numbers from
            // different enums stay separate.
            callbackList.RemoveAll(x => CompareEventTypes(x.Type, type));
        }
		
        /// <summary>
        /// Unregisters the callback event of a specific type and function.
        /// </summary>
        public void RemoveCallbacks(Enum type, CallbackFunction func)
        {
            // The loop runs backwards so RemoveAt does not skip the entry that moves into the
            // freed slot.
            for (int i = callbackList.Count - 1; i >= 0; i--)
            {
                if (CompareEventTypes(callbackList[i].Type, type) && 
                    object.Equals(callbackList[i].Func, func))
                {
                    callbackList.RemoveAt(i);
                }
            }
        }

        public void RaiseEvent(Enum type)
        {

            // A single event object is shared by every listener, and its UserData is overwritten
            // for each one in turn.
            gtEvent evt = new gtEvent(type, null);

            // Listeners run in registration order, and a callback that adds or removes entries
            // during the loop changes which entries are visited.
            for (int i = 0; i < callbackList.Count; i++)
            {
                if (CompareEventTypes(callbackList[i].Type, evt.Type))
                {
                    if (callbackList[i].UserData != null)
                    {
                        evt.UserData = callbackList[i].UserData;
                    }
                    else
                    {
                        evt.UserData = null;
                    }
                    callbackList[i].Call(evt);
                }
            }
        }
		
        /// <summary>
        /// Raises a event on this object.
        /// </summary>
        public void Raise(gtEvent pEvent)
        {
            // The caller's user data is kept so that a listener with no user data of its own
            // receives it, even after an earlier listener replaced it.
            object userData = pEvent.UserData;

            for (int i = 0; i < callbackList.Count; i++)
            {
                if (CompareEventTypes(callbackList[i].Type, pEvent.Type))
                {
                    if (callbackList[i].UserData != null)
                    {
                        pEvent.UserData = callbackList[i].UserData;
                    }
                    else
                    {
                        pEvent.UserData = userData;
                    }
                    callbackList[i].Call(pEvent);
                }
            }
        }
		
        public override string ToString()
        {
            return string.Format("[blEventHandler] = {0}", callbackList.Count);
        }
		
        private bool CompareEventTypes(Enum type1, Enum type2)
        {
            return type1.GetType() == type2.GetType() && type1.CompareTo(type2) == 0;
        }


        private class CallbackInfo
        {
            public CallbackInfo(Enum type, CallbackFunction func, object userData)
            {
                Type = type;
                Func = func;
                UserData = userData;
            }

            public CallbackFunction Func;
            public Enum Type;
            public void Call(gtEvent pEvent)
            {
                Func(pEvent);
            }
            public object UserData;
        }
		
    }

}


#pragma warning restore 1591
