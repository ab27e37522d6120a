/*
 * Requests one user's profile from /api/getprofile by id and returns the decoded reply through a
 * success or failure delegate. The constructor fills the request, Send attaches the current
 * payload security and posts the protobuf bytes, and the worker then calls NetworkDone to retry,
 * decode, validate and report. The success delegate receives this object, whose PayloadReply holds
 * the profile response.
 */
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestFindUser : NetworkRestCall
{
	private DisplayUserRequest _payloadSent;
	private DisplayUserResponse _payloadReply;

	public DisplayUserResponse PayloadReply
	{
		get { return _payloadReply; }
	}
	
	public delegate void Success(RestFindUser userInfo);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;

	public RestFindUser(string zenmetorID, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new DisplayUserRequest();
		_payloadSent.zenmetorId = zenmetorID;
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	override public WWW Send()
	{
		MemoryStream buf = new MemoryStream();
		
		// The security value is read at each send, not at construction.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/getprofile";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// While retries remain, one is spent and the worker resends; callbacks and release
			// wait for a later completion.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}
			
			Error err = null;
			// An error string containing 400 means the body holds an Error to decode; any other
			// failure is reported with null.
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
		_payloadReply = (DisplayUserResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(DisplayUserResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// The failure path needs both a failure delegate and an error other than NONE or
		// CREATE_PROFILE; otherwise the success delegate runs if present.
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
