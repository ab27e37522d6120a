/*
 * Asks /api/findrealrap for the real raps tied to one user id and hands the decoded reply to a
 * success or failure delegate. The constructor builds the request, Send adds the current payload
 * security and posts the protobuf bytes, and NetworkDone runs when the worker finishes, retrying
 * transport errors before decoding and validating the reply. Callers read both the request and the
 * response through PayloadSent and PayloadReply on the object passed to the success delegate.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestFindRealRap : NetworkRestCall
{
	private FindRealRapRequest _payloadSent;
	private FindRealRapResponse _payloadReply;

	public FindRealRapRequest PayloadSent
	{
		get { return _payloadSent; }
	}

	public FindRealRapResponse PayloadReply
	{
		get { return _payloadReply; }
	}
	
	public delegate void Success(RestFindRealRap rapInfo);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;

	public RestFindRealRap(string zenmetorId, Success successDelegate, Failure failureDelegate, List<string> realRapIDs = null)
	{
		_payloadSent = new FindRealRapRequest();
		_payloadSent.zenmetorId = zenmetorId;
		_success = successDelegate;
		_failure = failureDelegate;
	}

	override public WWW Send()
	{
		MemoryStream buf = new MemoryStream();
		
		// Security is added when sending, not at construction, so each send carries the value
		// current at that moment.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/findrealrap";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// With retries left, the count is decremented and the worker resends; no delegate runs
			// and the worker is not released.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}
			
			Error err = null;
			// Only an error string containing 400 gets its body decoded into an Error; for
			// example, a timeout passes null to the failure delegate.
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
		_payloadReply = (FindRealRapResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(FindRealRapResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Replies whose error is NONE or CREATE_PROFILE count as success, and with no failure
		// delegate set, erroring replies also reach the success delegate.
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
