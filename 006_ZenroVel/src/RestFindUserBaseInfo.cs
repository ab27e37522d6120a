/*
 * Fetches base info for a list of user ids from /api/finduserbase and reports the decoded reply
 * through a success or failure delegate. The constructor copies the ids into the request, Send
 * attaches the current payload security and posts the protobuf bytes, and NetworkDone runs when
 * the worker completes. It retries transport errors, then decodes and validates the reply before
 * picking a callback. The success delegate receives this object, so the caller reads PayloadReply.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestFindUserBaseInfo : NetworkRestCall
{
	private FindUserBaseInfoRequest _payloadSent;
	private FindUserBaseInfoResponse _payloadReply;

	public FindUserBaseInfoResponse PayloadReply
	{
		get { return _payloadReply; }
	}
	
	public delegate void Success(RestFindUserBaseInfo userInfo);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;

	public RestFindUserBaseInfo(List<string> zenmetorIds, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new FindUserBaseInfoRequest();
		// The ids are appended to the request's own list; an empty list sends a request with no
		// ids.
		_payloadSent.zenmetorIds.AddRange(zenmetorIds);
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	override public WWW Send()
	{
		MemoryStream buf = new MemoryStream();
		
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/finduserbase";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// With retries remaining, the count drops by one and the worker resends, skipping
			// callbacks and release.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}
			
			Error err = null;
			// Only an error string containing 400 has its body decoded into an Error; other
			// failures pass null to the failure delegate.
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
		_payloadReply = (FindUserBaseInfoResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(FindUserBaseInfoResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Errors of NONE or CREATE_PROFILE are success; with no failure delegate set, any decoded
		// reply reaches the success delegate.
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
