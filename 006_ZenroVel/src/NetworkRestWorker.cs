/*
 * A MonoBehaviour that runs one NetworkRestCall at a time as a coroutine. Allocate sends at once,
 * Retry resends after a delay, and Release moves the worker from the shared busy list back to the
 * idle list, except for NetworkManager's long-poll worker, whose list membership Release leaves
 * untouched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetworkRestWorker : MonoBehaviour
{
    NetworkRestCall _restCall;
	
    List<NetworkRestWorker> _workersIdle;
    List<NetworkRestWorker> _workersBusy;

    public bool InRestCall()
    {
        return (_restCall != null);
    }

    public void SetLists(ref List<NetworkRestWorker> idle, ref List<NetworkRestWorker> busy)
    {
        _workersIdle = idle;
        _workersBusy = busy;
    }

    public void Allocate(NetworkRestCall restCall)
    {
        _restCall = restCall;
        StartCoroutine(WaitForRest(0.0f));
    }

    public void Retry(float delay)
    {
        StartCoroutine(WaitForRest(delay));
    }

    public void Release()
    {
        _restCall = null;
        if (this == NetworkManager.Instance.longPollWorker)
            return;

        _workersBusy.Remove(this);
        _workersIdle.Add(this);
    }

    /// <summary>
    /// Only Retry passes a delay. When the delay is above 0, the coroutine yields before Send, so
    /// the finished request is disposed below before its replacement is built.
    /// </summary>
    public IEnumerator WaitForRest(float delay)
    {
        if (delay>0f)
            yield return new WaitForSeconds(delay);

        _restCall.sentTime = System.DateTime.Now;
        WWW wwwRequest = _restCall.Send();
        yield return wwwRequest;

        try
        {
            _restCall.NetworkDone(this);
        }
        catch (System.Exception e)
        {
            // Even after an exception the worker is released and the request is disposed, so the
            // worker does not stay in the busy list.
            Debug.LogException(new System.Exception("Error with web rest call: " + wwwRequest.url + "\n exception: " + e.Message + "\n stack:" + e.StackTrace));
            Release();
            wwwRequest.Dispose();
            yield break;
        }
        wwwRequest.Dispose();
    }
}
