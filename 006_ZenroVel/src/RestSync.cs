/*
 * Holds two calls. RestSync sends the user record from NetworkManager.userInfo with a dirty
 * indicator to /api/sync, signed with a hash header and payload security. It retries transport
 * errors up to three times and, on success, stores the reply's sync sequence in PlayerPrefs.
 * RestFindCurrentClothing posts a list of zenmetor ids to /api/findcurrclt. Both follow the same
 * NetworkDone flow: decode, pick failure or success, and release the worker.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;

public class RestSync : NetworkRestCall
{

    public delegate void Failure(AppProtos.Error error, string errorTxt);
    public delegate void Success(RestSync restSync);

    private AppProtos.SyncRequest _payloadSent;
    private AppProtos.SyncResponse _payloadReply;

    private Success _success;

    private Failure _failure;

    public RestSync(int dirtyIndicator, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new AppProtos.SyncRequest();
        _payloadSent.user = NetworkManager.Instance.userInfo.m_User;
        _payloadSent.dirtyIndicator = dirtyIndicator;
        // With 3 retries, a sync is sent at most four times, 2 s apart after each error, before
        // failure is reported.
        _retries = 3;

        _success = successDelegate;
        _failure = failureDelegate;
    }

    public AppProtos.SyncResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {

        MemoryStream stream = new MemoryStream();
        // Payload security is stamped before serializing, so it is part of the bytes handed to
        // ComputeHash and sent in the body.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        // The hash header is computed from the serialized stream before the body is copied out
        // with ToArray.
        string hash = NetworkManager.Instance.ComputeHash(ref stream);

        _httpHeader.Clear();
        _httpHeader.Add("hash", hash);
        _httpHeader.Add("Accept", "application/x-protobuf");

		var hostname = NetworkManager.Instance.Hostname + "/api/sync";
		_wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        if (!string.IsNullOrEmpty(_wwwRequest.error))
        {
            LogWWWError(_wwwRequest);
            if (_retries > 0)
            {
                _retries--;
                worker.Retry(2.0f);
                return;
            }

            AppProtos.Error error = null;
            // Once retries are spent, only a 400 body is decoded as AppProtos.Error. Otherwise
            // failure gets null plus the raw error text.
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
                _failure.Invoke(error, _wwwRequest.error);
        }
        else
        {
            LogWWWError(_wwwRequest);
            MemoryStream output = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.SyncResponse)) as AppProtos.SyncResponse;

            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // Failure receives the reply's error and the WWW error text, which is empty on this
            // path.
            if (_failure != null && _payloadReply.error != null &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.BANNED_USER &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.MERGE_CONFLICT)
            {
                _failure(_payloadReply.error, _wwwRequest.error);
            }
            else
            {
                // syncSeq is saved on every non-failure path, including BANNED_USER and
                // MERGE_CONFLICT replies. It is saved before _success runs, so the callback
                // already sees the new value.
                PlayerPrefs.SetString("syncSeq", _payloadReply.payloadSecurity.syncSeq.ToString());
                if (_success != null)
                {
                    _success(this);
                }
            }
        }
        worker.Release();
    }

    private void LogWWWError(WWW requestError)
    {
        if (string.IsNullOrEmpty(requestError.error))
            return;

    }
}

 
/// <summary>
/// Looks up the current clothing for the given zenmetor ids. The constructor copies the ids into
/// the request's own list with AddRange.
/// </summary>
public class RestFindCurrentClothing : NetworkRestCall
{
    public delegate void Failure(AppProtos.Error error);
    public delegate void Success(RestFindCurrentClothing restLogin);

    private AppProtos.FindCurrentClothingRequest _payloadSent;
    private AppProtos.FindCurrentClothingResponse _payloadReply;

    private Success _success;

    private Failure _failure;

    public RestFindCurrentClothing(List<string> zenmetorIDs, RestFindCurrentClothing.Success successDelegate, RestFindCurrentClothing.Failure failureDelegate)
    {
        _payloadSent = new AppProtos.FindCurrentClothingRequest();
        _payloadSent.zenmetorIds.AddRange(zenmetorIDs);
        _success = successDelegate;
        _failure = failureDelegate;

    }

    public AppProtos.FindCurrentClothingResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {

        MemoryStream stream = new MemoryStream();
        // Security is fetched again on each Send; this call sends no hash header.
        _payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        _httpHeader.Clear();
        _httpHeader.Add("Accept", "application/x-protobuf");

        var hostname = NetworkManager.Instance.Hostname + "/api/findcurrclt";
        _wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
        // This constructor leaves _retries at 0, so a transport error goes straight to failure,
        // with a decoded AppProtos.Error only for a 400 body.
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
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.FindCurrentClothingResponse)) as AppProtos.FindCurrentClothingResponse;

            NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

            // BANNED_USER and MERGE_CONFLICT replies fall through to _success. With no _failure
            // set, any reply error does too.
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
