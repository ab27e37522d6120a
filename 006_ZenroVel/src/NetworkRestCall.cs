/*
 * Base for one protobuf-over-HTTP request. A subclass builds its WWW in Send and handles the
 * finished result in NetworkDone.
 */
using System;
using UnityEngine;

using System.Collections.Generic;


public abstract class NetworkRestCall
{

    protected WWW _wwwRequest;
    public DateTime sentTime;

    protected int _retries;

	protected Dictionary<string,string> _httpHeader = new Dictionary<string, string> (2);

    public abstract void NetworkDone(NetworkRestWorker worker);
    public abstract WWW Send();
}
