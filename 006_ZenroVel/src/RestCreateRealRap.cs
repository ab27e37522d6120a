/*
 * Uploads a recorded rap with its metadata and an optional thumbnail to /api/createrealrap and
 * reports the result through a success or failure delegate. The constructor assembles the full
 * request from the caller's values, Send attaches the current payload security and posts the
 * serialized bytes, and NetworkDone later retries, decodes, validates and picks a callback. The
 * success delegate receives this object, so the caller reads the result through PayloadReply.
 */
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestCreateRealRap : NetworkRestCall
{
	private CreateRealRapRequest	_payloadSent;
	private	CreateRealRapResponse	_payloadReply;

	public CreateRealRapRequest		PayloadSent
	{
		get { return _payloadSent; }
	}

	public CreateRealRapResponse	PayloadReply
	{
		get { return _payloadReply; }
	}

	public delegate void			Success(RestCreateRealRap userInfo);
	public delegate void			Failure(Error error);
	private	Success					_success			= null;
	private	Failure					_failure			= null;

	public RestCreateRealRap(string zenmetorId, string rapName, string beatName, byte[] rapAudio, long rapLength_s, Sprite thumbnail,
			Success successDelegate, Failure failureDelegate)
	{
		_payloadSent						= new CreateRealRapRequest();

		// The icon is set only when both the sprite and its texture exist; otherwise iconImage
		// stays unset. The whole texture behind the sprite is encoded, not just the sprite's
		// rectangle.
		if (thumbnail != null && thumbnail.texture != null)
		{
			_payloadSent.iconImage			= thumbnail.texture.EncodeToPNG();
		}

		_payloadSent.rapAudio				= rapAudio;
		_payloadSent.realRap				= new RealRap();
		_payloadSent.realRap.authorId		= zenmetorId;
		_payloadSent.realRap.realRapName	= rapName;
		// The length is copied as given; the parameter's _s suffix is the only unit hint.
		_payloadSent.realRap.realRapLength	= rapLength_s;
		// The beat is sent as the value gtHelpers.Hash returns for its name, not as the name
		// string.
		_payloadSent.realRap.selectedBeat	= gtHelpers.Hash(beatName);

		_success							= successDelegate;
		_failure							= failureDelegate;
	}

	override public WWW Send()
	{	
		MemoryStream	buf		= new MemoryStream();

		// Security is stamped at send time, so each send carries the value current at that moment.
		_payloadSent.payloadSecurity		= NetworkManager.Instance.GetPayloadSecurity();
		
		NetworkManager.Instance.MySerializer.Serialize(buf, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string networkURL					= NetworkManager.Instance.Hostname + "/api/createrealrap";
		_wwwRequest							= new WWW(networkURL, buf.ToArray(), _httpHeader);
		return _wwwRequest;
	}

	override public void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// While retries remain, the count drops by one and the worker resends; no delegate
			// runs and the worker is not released yet.
			if (_retries > 0)
			{
				--_retries;
				worker.Retry(2);
				return;
			}

			Error err	= null;
			// An error string containing 400 has its body decoded as an Error; any other transport
			// failure reports null.
			if (_wwwRequest.error.Contains("400"))
			{
				MemoryStream	errorBuf	= new MemoryStream(_wwwRequest.bytes);
				err = (Error)NetworkManager.Instance.MySerializer.Deserialize(errorBuf, null, typeof(Error));
			}

			if (_failure != null)
			{
				_failure(err);
			}
			
			worker.Release();
			return;
		}
		
		MemoryStream buffer	= new MemoryStream(_wwwRequest.bytes);
		_payloadReply		= (CreateRealRapResponse)NetworkManager.Instance.MySerializer.Deserialize(buffer, null, typeof(CreateRealRapResponse));
		NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);
		// Errors of NONE and CREATE_PROFILE count as success; without a failure delegate, any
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
