/*
 * Fetches the crib data for one zenmetorId. The constructor stores the id and callbacks, and Send
 * stamps payload security, serializes the CribRequest and posts it to /api/getcrib. NetworkDone
 * runs once the worker's request completes: it decodes the reply, routes it to failure or success,
 * and releases the worker.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.IO;

public class RestGetCribOwnedList : NetworkRestCall
{

    public delegate void Failure(AppProtos.Error error);
    public delegate void Success(RestGetCribOwnedList userInfo);

    private AppProtos.CribRequest _payloadSent;
    private AppProtos.CribResponse _payloadReply;

    private Success _success;

    private Failure _failure;

    public RestGetCribOwnedList(string zenmetorId, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new AppProtos.CribRequest();
        _payloadSent.zenmetorId = zenmetorId;

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public AppProtos.CribRequest PayloadSent
    {
        get { return _payloadSent; }
    }

    public AppProtos.CribResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream stream = new MemoryStream();

        // Payload security is fetched again on every Send, including any resend.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        var hostname = NetworkManager.Instance.Hostname + "/api/getcrib";
        _wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        // The constructor leaves _retries at 0, so a transport error goes straight to failure.
        // With _retries above 0, the call would be resent after 2 s and the worker would stay
        // busy.
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }
            AppProtos.Error error = null;

            // Only error text containing 400 has its body decoded as an AppProtos.Error. Any other
            // transport error reaches _failure with null.
            if (_wwwRequest.error.Contains("400"))
            {
                MemoryStream output = new MemoryStream(_wwwRequest.bytes);
                error = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.Error)) as AppProtos.Error;
            }
            else
            {
                //pass network error
            }
            if (_failure != null)
                _failure.Invoke(error);
        }
        else
        {
            MemoryStream output = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.CribResponse)) as AppProtos.CribResponse;

            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // BANNED_USER and MERGE_CONFLICT replies fall through to _success, so callers must
            // check PayloadReply.error. With no _failure set, any reply error also reaches
            // _success.
            if (_failure != null && _payloadReply.error != null &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.BANNED_USER &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.MERGE_CONFLICT)
            {
                _failure(_payloadReply.error);
            }
            else if (_success != null)
            {
                _success(this);
            }
        }
        worker.Release();
    }
}
