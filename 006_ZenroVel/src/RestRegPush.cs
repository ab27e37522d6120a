/*
 * Registers a device's push token with /api/regpush, tagged with its platform, and reports the
 * outcome through a success or failure delegate. The constructor builds the request from the
 * platform string and token, Send attaches the current payload security and posts the protobuf
 * bytes, and the worker then calls NetworkDone to retry, decode, validate and report. The success
 * delegate receives this object, so the caller reads PayloadReply.
 */
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestRegPush : NetworkRestCall 
{	
	private RegPushRequest _payloadSent;
	private RegPushResponse _payloadReply;
	
	public RegPushResponse PayloadReply 
	{
		get { return _payloadReply; }
	}

	public delegate void Success(RestRegPush regPush);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;
	
	public RestRegPush (string platform, string pushToken, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new RegPushRequest();
		_payloadSent.deviceToken = pushToken;
		// The match is exact and case-sensitive: only iOS selects IOS, while IOS, null or any
		// other string selects ANDROID.
		if (platform == "iOS")
		{
			_payloadSent.deviceType = AppProtos.DeviceType.IOS;
		}
		else
		{
			_payloadSent.deviceType = AppProtos.DeviceType.ANDROID;
		}

		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	override public WWW Send() 
	{	
		MemoryStream buf = new MemoryStream();
		
		// Security is read at send time, so a resend picks up the current value.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/regpush";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// A transport error with retries left only decrements the count and asks the worker to
			// resend.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}

			Error err = null;
			// Only an error string containing 400 has its body decoded into an Error; for example,
			// a connection failure passes null.
			if (_wwwRequest.error.Contains("400"))
			{
				MemoryStream errorBuf = new MemoryStream(_wwwRequest.bytes);
				err = (Error)NetworkManager.Instance.MySerializer.Deserialize(errorBuf, null, typeof(Error));
			}

			if (_failure != null)
			{
				_failure(err);
			}
			
			worker.Release();
			return;
		}
		
		MemoryStream buffer = new MemoryStream(_wwwRequest.bytes);
		_payloadReply = (RegPushResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(RegPushResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Replies with an error of NONE or CREATE_PROFILE count as success; without a failure
		// delegate, erroring replies also reach the success delegate.
		if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != AppProtos.Error.ErrorMessage.NONE 
			&& _payloadReply.error.message != AppProtos.Error.ErrorMessage.CREATE_PROFILE)
		{
			_failure(_payloadReply.error);
		}
		else if (_success != null)
		{
			_success(this);
		}
		
		worker.Release();
	}
}
