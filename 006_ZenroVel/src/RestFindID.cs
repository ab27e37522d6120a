/*
 * Sends a list of social ids to /api/findgluids and returns the server's lookup result through a
 * success or failure delegate. The constructor copies the ids into a new request, Send adds the
 * current payload security and posts the protobuf bytes, and the worker then calls NetworkDone to
 * retry, decode, validate and report. The success delegate is handed this object, and PayloadReply
 * holds the decoded response.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestFindID : NetworkRestCall 
{
	private FindZenmetorIdsRequest _payloadSent;
	private FindZenmetorIdsResponse _payloadReply;

	public FindZenmetorIdsResponse PayloadReply 
	{
		get { return _payloadReply; }
	}

	public delegate void Success(RestFindID restFindID);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;

	public RestFindID(List<AppProtos.SocialId> socialIds, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new FindZenmetorIdsRequest();
		// The ids are appended to the request's own list, so an empty list sends a request with no
		// ids.
		_payloadSent.socialIds.AddRange(socialIds);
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
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/findgluids";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// A transport error while retries remain only decrements the count and asks the worker
			// to resend.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}
			
			Error err = null;
			// The body is decoded as an Error only when the error string contains 400; otherwise
			// the failure delegate gets null.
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
		_payloadReply = (FindZenmetorIdsResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(FindZenmetorIdsResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Failure needs a failure delegate and an error other than NONE or CREATE_PROFILE; every
		// other reply goes to the success delegate if one is set.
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
