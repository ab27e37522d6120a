/*
 * Reports a memory warning as a handled LowMemoryException, ignoring any reporting error. Forwards
 * push-notification clicks to analytics when analytics exists.
 */
using UnityEngine;
using System;
using pellaNo;

public sealed class iOSMessageHandle : MonoBehaviour
{
    public class LowMemoryException : Exception
    {
        public LowMemoryException()
        {
        }
    }
    public void ReceivedMemoryWarning(string message)
    {

        try
        {
            CrittercismIOS.LogHandledException(new LowMemoryException());
        }
        catch (Exception e)
        {
        }
    }


    public void PushClicked(string message)
    {
        if( StarAnalytics.exists() ) {
            StarAnalyticsEvents.PushNotificationEvent(message);
        }
    }


}
