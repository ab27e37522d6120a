/*
 * Sends one protobuf-encoded request of any message type to a server path and decodes the reply
 * into the matching response type, so a call needs no dedicated class of its own. Send stamps the
 * request with the current payload security when its type has such a property, serializes it, and
 * posts it to the hostname plus the command path. The worker then calls NetworkDone, which
 * retries, decodes, checks security and the reply's error, and reports through whichever callback
 * style the constructor was given. Reflection is used because the generic types share no interface
 * beyond having a parameterless constructor.
 */
using UnityEngine;
using System.IO;
using System.Reflection;
using System;
using ProtoBuf;
using AppProtos;

public class GenericRestCall<TRequest, TResponse> : NetworkRestCall
	where TRequest : new()
	where TResponse : new()
{
	private string							_restCommand;
	private	TRequest						_payloadSent;
	private	TResponse						_payloadReply;
	public delegate void					OnDone(TResponse response, bool success, Error error);
	private OnDone							_onDone			= null;
	
	private Action<TResponse> _onSuccess = null;
	private Action<Error> _onFail = null;
	

	public GenericRestCall(TRequest request, string restCommand, OnDone onDone)
	{
		_payloadSent		= request;
		_restCommand		= restCommand;
		_onDone				= onDone;
	}

	public GenericRestCall(TRequest request, string restCommand, Action<TResponse> onSuccess, Action<Error> onFail)
	{
		_payloadSent		= request;
		_restCommand		= restCommand;
		_onSuccess			= onSuccess;
		_onFail				= onFail;
	}


	override public WWW Send()
	{
		MemoryStream	buf		= new MemoryStream();	
		// With no security value available, the request is serialized without any tagging.
		if (NetworkManager.Instance.GetPayloadSecurity() != null)
		{
			// If the TRequest has a payloadSecurity property, tag it before serializing.
			PropertyInfo	pi		= typeof(TRequest).GetProperty("payloadSecurity");
			if (pi != null)
			{
				pi.SetValue(_payloadSent, NetworkManager.Instance.GetPayloadSecurity (), null);
			}
		}
		
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		// Clearing first keeps repeated Send calls on the same object from stacking header
		// entries.
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL =  NetworkManager.Instance.Hostname + _restCommand;
		_wwwRequest = new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}
	
	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// While retries remain, the count is decremented and the worker resends; no callback
			// fires and the worker is not released on this path.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}

			Error	err	= null;
			// Only an error string containing 400 has its body decoded as an Error; any other
			// transport failure reaches the callbacks with a null error.
			if (_wwwRequest.error.Contains("400"))
			{
				MemoryStream	errorBuf	= new MemoryStream(_wwwRequest.bytes);
				err = (Error)NetworkManager.Instance.MySerializer.Deserialize(errorBuf, null, typeof(Error));
			}
			
			if (_onDone != null)
			{
				_onDone(default(TResponse), false, err);
			}
			
			if (_onFail != null)
			{
				_onFail(err);
			}
			
			worker.Release();
			return;
		}
		
		MemoryStream	buffer = null;
		try
		{
			buffer	= new MemoryStream(_wwwRequest.bytes);
			// A reply that fails to decode is reported as a failure with a null error instead of
			// propagating the exception.
			_payloadReply	= (TResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(TResponse));
		}
		catch (Exception)
		{
			if (_onDone != null)
			{
				_onDone(default(TResponse), false, null);
			}
			
			if (_onFail != null)
			{
				_onFail(null);
			}
			
			worker.Release();
			return;
		}
		
		Error	zenmetorError	= null;
		PropertyInfo	pi		= typeof(TResponse).GetProperty("payloadSecurity");
		if (pi != null)
		{
			PayloadSecurity	secure	= pi.GetValue(_payloadReply, null) as PayloadSecurity;
			if (secure != null)
			{
				NetworkManager.Instance.ValidatePayloadSecurity(secure);
			}
		}
		else
		{
			// A response type with no payloadSecurity property counts as a failure with
			// CORRUPT_CLIENT_APP, and its own error property is then never read.
			zenmetorError = new Error();
			zenmetorError.message = AppProtos.Error.ErrorMessage.CORRUPT_CLIENT_APP;
		}
		
		if (zenmetorError == null)
		{
			PropertyInfo	piError	= typeof(TResponse).GetProperty("error");
			if (piError != null)
			{
				zenmetorError	= piError.GetValue(_payloadReply, null) as Error;
			}
		}
		
		// EDGE CASE - The GenericRestCall returns a success if the message type is CREATE_PROFILE.
		if (zenmetorError != null && zenmetorError.message != AppProtos.Error.ErrorMessage.NONE && zenmetorError.message != AppProtos.Error.ErrorMessage.CREATE_PROFILE)
		{
			if (_onDone != null)	{ _onDone(default(TResponse), false, zenmetorError); }
			
			if (_onFail != null)	{ _onFail(zenmetorError); }
		}
		else
		{
			// Both callback styles run if both were set; for example, an error of NONE or
			// CREATE_PROFILE, or a type with no error property, lands here with the decoded reply.
			if (_onDone != null)	{ _onDone(_payloadReply, true, null); }
			
			if (_onSuccess != null)	{ _onSuccess(_payloadReply); }
		}
		
		worker.Release();
	}
}
