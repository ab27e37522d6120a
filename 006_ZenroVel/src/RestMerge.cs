/*
 * Asks the server to merge two accounts. The constructor puts both zenmetor ids, the one to keep,
 * and the payload security held by NetworkUserProxy into a MergeRequest. Send serializes it and
 * posts it to /api/merge. NetworkDone decodes the reply, calls failure or success, and releases
 * the worker.
 */
using System;
using UnityEngine;
using System.IO;
using ProtoBuf;

public class RestMerge : NetworkRestCall
{

    public delegate void Failure(AppProtos.Error error);
    public delegate void Success(RestMerge restMerge);

    private AppProtos.MergeRequest _payloadSent;
    private AppProtos.MergeResponse _payloadReply;

    private Success _success;

    private Failure _failure;

    public RestMerge(string ZenmetorID1, string ZenmetorID2, bool SelectedZenmetorID1,  Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new AppProtos.MergeRequest();
        _payloadSent.payloadSecurity = new AppProtos.PayloadSecurity();
        // The security block is taken from NetworkUserProxy once, at construction. Send does not
        // refresh it, unlike the calls that stamp it on every send.
        _payloadSent.payloadSecurity = NetworkUserProxy.Instance.PayloadSecurity;

        // The first id is always sent as the current one. SelectedZenmetorID1 picks which id is
        // sent as selected; for example, false selects ZenmetorID2.
        _payloadSent.currentZenmetorId = ZenmetorID1;
        _payloadSent.zenmetorId1 = ZenmetorID1;
        _payloadSent.zenmetorId2 = ZenmetorID2;

        if (SelectedZenmetorID1)
            _payloadSent.selectedZenmetorId = ZenmetorID1;
        else
            _payloadSent.selectedZenmetorId = ZenmetorID2;


        _success = successDelegate;
        _failure = failureDelegate;
    }

    public override WWW Send()
    {
        MemoryStream stream = new MemoryStream();

        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);


        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

		var hostname = NetworkManager.Instance.Hostname + "/api/merge";
		_wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public AppProtos.MergeResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        // With _retries left at 0, a transport error goes straight to failure, and only a 400 body
        // is decoded as AppProtos.Error.
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }
            AppProtos.Error error = null;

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
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.MergeResponse)) as AppProtos.MergeResponse;

            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // Only BANNED_USER is excused here, so a MERGE_CONFLICT reply goes to failure, unlike
            // the other calls. A banned reply reaches _success.
            if (_failure != null && _payloadReply.error != null && 
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.BANNED_USER)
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
