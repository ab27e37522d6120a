/*
 * Requests one room's crib items using a caller-built GetRoomCribItemRequest and an opaque Context
 * that comes back through the callbacks. Send stamps payload security, serializes the message and
 * posts it to /api/getroomcribitem. NetworkDone decodes the reply, picks failure or success, and
 * releases the worker.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.IO;

public class RestGetCribRoom : NetworkRestCall
{

    public delegate void Failure(AppProtos.Error error, RestGetCribRoom restObject);
    public delegate void Success(RestGetCribRoom restObject);

    private AppProtos.GetRoomCribItemRequest _payloadSent;
    private AppProtos.GetRoomCribItemResponse _payloadReply;

    /// <summary>
    /// This class never reads Context. It travels with this object, which both callbacks receive,
    /// so the caller can tell which request answered.
    /// </summary>
    public object Context { get; private set; }

    private Success _success;
    private Failure _failure;

    public RestGetCribRoom(AppProtos.GetRoomCribItemRequest Msg, object context, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = Msg;

        _success = successDelegate;
        _failure = failureDelegate;
        Context = context;
    }

    public AppProtos.GetRoomCribItemRequest PayloadSent
    {
        get { return _payloadSent; }
    }

    public AppProtos.GetRoomCribItemResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream stream = new MemoryStream();

        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        var url = NetworkManager.Instance.Hostname + "/api/getroomcribitem";
        _wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        // A transport error with _retries above 0 resends after 2 s and returns without releasing
        // the worker. The constructor leaves _retries at 0, so the error normally goes straight to
        // failure.
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }
            AppProtos.Error error = null;

            // Only a 400 error body is decoded as AppProtos.Error; other errors pass null.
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
                _failure.Invoke(error, this);
        }
        else
        {
            MemoryStream output = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.GetRoomCribItemResponse)) as AppProtos.GetRoomCribItemResponse;

            // Unlike RestGetCribOwnedList, a failed security check is reported as failure with a
            // null error, and _success is not called.
            if (NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity) == false)
            {
                if (_failure != null)
                    _failure(null, this);
            }
            else if (_payloadReply.error != null &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.BANNED_USER &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.MERGE_CONFLICT)
            {
                if (_failure != null)
                    _failure(_payloadReply.error, this);
            }
            else if (_success != null)
            {
                _success(this);
            }
        }
        worker.Release();
    }
}
