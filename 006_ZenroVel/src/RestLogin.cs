/*
 * Logs the device in. The constructor fills a LoginRequest from the device id, the given user id,
 * the Facebook login data in NetworkUserProxy and the app version. Send posts it to /api/login
 * with a hash header. NetworkDone retries transport errors, then decodes the reply and calls
 * failure or success before releasing the worker.
 */
using System;
using UnityEngine;
using System.IO;
using ProtoBuf;

public class RestLogin : NetworkRestCall
{
   
    public delegate void Failure(AppProtos.Error error, string errorText);
    public delegate void Success(RestLogin restLogin);


    private AppProtos.LoginRequest _payloadSent;
    private AppProtos.LoginResponse _payloadReply;

    private Success _success;

    private Failure _failure;

    public RestLogin(string userID, string thirdPartyID, Success successDelegate, Failure failureDelegate)
    {
        _payloadSent = new AppProtos.LoginRequest();
        // Three retries means up to four sends: the first try plus three resends, each 2 s after
        // the previous error.
        _retries = 3;
		
        NetworkUserProxy u = NetworkUserProxy.Instance;
        _payloadSent.unityId = SystemInfo.deviceUniqueIdentifier;
        _payloadSent.id = userID;
        _payloadSent.facebookId = u.FacebookLoginId;
        _payloadSent.facebookAuthToken = u.FacebookToken;

        _payloadSent.gameVersion = pellaNo.gtApplication.GetAppVersion();

        _payloadSent.mergeDeviceAccount = false;

        // mergeDeviceAccount is set only on a first start (preference missing or 0), when userID
        // is exactly string.Empty (null does not match), and when the loaded level name contains
        // loadscene.
        if (PlayerPrefs.GetInt("firstStartDeviceMerge", 0) == 0)
        {
            if ((userID == string.Empty) && Application.loadedLevelName.Contains("loadscene"))
                _payloadSent.mergeDeviceAccount = true;
        }
        _success = successDelegate;
        _failure = failureDelegate;
    }

    public AppProtos.LoginResponse PayloadReply
    {
        get { return _payloadReply; }
    }

    public override WWW Send()
    {
        MemoryStream stream = new MemoryStream();

        // Login sets no payloadSecurity. Instead, the request carries a hash header that
        // ComputeHash computes from the serialized stream.
        NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

        string hash = NetworkManager.Instance.ComputeHash(ref stream);

        _httpHeader.Clear();
        _httpHeader.Add("hash", hash);
        _httpHeader.Add("Accept", "application/x-protobuf");

		var hostname = NetworkManager.Instance.Hostname + "/api/login";
		_wwwRequest = new WWW(hostname, stream.ToArray(), _httpHeader);

        return _wwwRequest;
    }

    public override void NetworkDone(NetworkRestWorker worker)
    {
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
            // errorText carries the raw WWW error string, so callers get it even when no
            // AppProtos.Error could be decoded.
            if (_failure != null)
                _failure.Invoke(error, _wwwRequest.error);
        }
        else
        {
            MemoryStream output = new MemoryStream(_wwwRequest.bytes);
            _payloadReply = NetworkManager.Instance.MySerializer.Deserialize(output, null, typeof(AppProtos.LoginResponse)) as AppProtos.LoginResponse;

			NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

			// On this path _wwwRequest.error is empty, so failure gets only the decoded reply
			// error. BANNED_USER and MERGE_CONFLICT go to _success instead.
			if (_failure != null && _payloadReply.error != null &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.BANNED_USER &&
                _payloadReply.error.message != AppProtos.Error.ErrorMessage.MERGE_CONFLICT)
            {
                _failure(_payloadReply.error, _wwwRequest.error);
            }
            else if (_success != null)
            {
                _success(this);
            }
        }

        worker.Release();
    }
}
