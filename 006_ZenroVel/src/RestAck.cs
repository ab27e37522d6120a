/*
 * Posts a batch of acknowledgement entries to /api/ack as protobuf and reports the outcome to a
 * success or failure delegate. A constructor builds the request, Send stamps it with the current
 * payload security and serializes it, and the worker later calls NetworkDone. That method retries
 * transport errors while retries remain, then decodes the reply and validates its security before
 * choosing a callback. The success delegate receives this object, so the caller reads the result
 * through PayloadReply.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestAck : NetworkRestCall 
{
	private AckRequest _payloadSent;
	private AckResponse _payloadReply;
	
	public AckResponse PayloadReply 
	{
		get { return _payloadReply; }
	}
	
	public AckRequest PayloadSent
	{
		get { return _payloadSent; }
	}

	public delegate void Success(RestAck restAck);
	public delegate void Failure(Error error);
	private Success _success = null;
	private Failure _failure = null;

	public RestAck(List<AckEntry> entryAcknowledments, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new AckRequest();
		// Entries are appended to the request's own list, so an empty list sends an
		// acknowledgement with no entries.
		_payloadSent.ackEntries.AddRange(entryAcknowledments);
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	public RestAck(AckEntry entryAcknowledment, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new AckRequest();
		_payloadSent.ackEntries.Add(entryAcknowledment);
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	override public WWW Send() 
	{	
		MemoryStream buf = new MemoryStream();

		// Security is attached at send time rather than in the constructor, so each send uses the
		// value current at that moment.
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
			
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + "/api/ack";
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// A transport error first spends a retry and hands the call back to the worker,
			// skipping callbacks and release.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}
			
			Error err = null;
			// Only an error string containing 400 gets its body decoded as an Error; other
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
		_payloadReply = (AckResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(AckResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Failure fires only for an error other than NONE or CREATE_PROFILE, and only when a
		// failure delegate exists; without one, such a reply falls through to the success
		// delegate.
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
