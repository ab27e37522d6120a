/*
 * Runs one long-poll request. The constructor builds a LongPollingRequest carrying optional
 * message acks and the init flag. Send posts it to the long-polling host with long-poll-specific
 * payload security and a keep-alive header. NetworkDone decodes the reply and calls failure or
 * success before releasing the worker. A static session cookie is shared by all instances and
 * attached to later requests.
 */
using UnityEngine;
using System.IO;

using ProtoBuf;


using System.Collections.Generic;

using AppProtos;

public class RestLongPolling : NetworkRestCall
{

    public delegate void Success(RestLongPolling restLongPolling);
    private RestLongPolling.Success _success;

    public delegate void Failure(AppProtos.Error error);
    private RestLongPolling.Failure _failure;

    /// <summary>
    /// If messageAcks is null, no acks are added. Heartbeat is always false from this constructor.
    /// </summary>
    public RestLongPolling(RestLongPolling.Success successDelegate, RestLongPolling.Failure failureDelegate, bool initial = false, List<AppProtos.AckEntry> messageAcks=null)
    {
        _payloadSent = new AppProtos.LongPollingRequest();
        if (messageAcks != null)
        {
            _payloadSent.ackEntries.AddRange(messageAcks);
        }
        _payloadSent.heartbeat = false;
        _payloadSent.init = initial;

        _success = successDelegate;
        _failure = failureDelegate;

    }



    /// <summary>
    /// Static, so one value is shared by every long-poll request. While it is empty, no cookie
    /// header is sent.
    /// </summary>
    private static string sessionCookie = string.Empty;

    private AppProtos.LongPollingRequest _payloadSent;
    private AppProtos.LongPollingResponse _payloadReply;

    public AppProtos.LongPollingResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {

        MemoryStream stream = new MemoryStream();

        _payloadSent.payloadSecurity = NetworkManager.Instance.GetLongPollingPayloadSecurity();

        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");
        _httpHeader.Add("Connection", "Keep-Alive");
        // The cookie is attached only when one has been captured and the ENABLE_STICKY server
        // setting is anything but FALSE.
        if (sessionCookie != string.Empty && StarServerEndpoint.GetServerConfigValue("ENABLE_STICKY") != "FALSE")
        {
            _httpHeader.Add("SET-COOKIE", sessionCookie);
        }


        var hostname = NetworkManager.Instance.LongPollingHostname + "/api/longpolling";
        _wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            // This constructor leaves _retries at 0, so the first transport error skips the retry
            // and moves on to failure.
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2f);
                return;
            }

            // The cookie is captured only on this error path, after retries are spent. A
            // successful reply never updates it.
            if (_wwwRequest.responseHeaders.ContainsKey("SET-COOKIE"))
            {
                sessionCookie = _wwwRequest.responseHeaders["SET-COOKIE"];
            }

            AppProtos.Error error = null;
            // Only a 400 body is decoded; other errors reach _failure with null.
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
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.LongPollingResponse)) as AppProtos.LongPollingResponse;
            NetworkManager.Instance.ValidateLongPollingPayloadSecurity(_payloadReply.payloadSecurity);

            // BANNED_USER and MERGE_CONFLICT replies go to _success, so the caller must inspect
            // PayloadReply.error.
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
