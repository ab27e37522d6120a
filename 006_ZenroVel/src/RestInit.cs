/*
 * Performs the initial handshake. The request carries the app version, platform and a checksum but
 * no session security, and it is signed with a hash header from ComputeHash instead. NetworkDone
 * retries transport errors, then reports failure with both the decoded Error and the raw error
 * text, or reports success.
 */
using UnityEngine;
using System.IO;
using ProtoBuf.Meta;
using AppProtos;

class RestInit : NetworkRestCall
{
	private InitRequest _payloadSent;
	private InitResponse _payloadReply;
	private Success _success;
	private Failure _failure;
	
	public InitResponse PayloadReply{get{return _payloadReply;}}
	
	public RestInit(Success successDelegate, Failure failureDelegate) : base()
	{
		_payloadSent = new InitRequest();
		_payloadSent.gameVersion = Application.version;
		_payloadSent.os = NetworkManager.Instance.GetPlatform();
		// A fixed default checksum is sent unless the game manager supplies a non-empty
		// ChecksumValue.
		_payloadSent.checksum = "123456";
		if(StarGameManager.Instance != null && ! string.IsNullOrEmpty(StarGameManager.Instance.ChecksumValue))
		{
			_payloadSent.checksum = StarGameManager.Instance.ChecksumValue;
		}

		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	public override WWW Send()
	{

		MemoryStream stream = new MemoryStream();

		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);

		// The hash covers exactly the bytes posted below, so serialization must come first and the
		// body must not change afterwards.
		string hash = NetworkManager.Instance.ComputeHash(ref stream);
		
		_httpHeader.Add("hash", hash);
		_httpHeader.Add("Accept", "application/x-protobuf");
		
		string url = NetworkManager.Instance.Hostname + "/api/init";
		
		_wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);
		
		return _wwwRequest;
	}
	
	public override void NetworkDone (NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{

			if (_retries > 0)
			{
				_retries--;
				worker.Retry(2);
				return;
			}


			Error responseError = null;
			
			// On a 400 the body is decoded as an Error; otherwise the failure callback gets null
			// plus the raw text.
			if (_wwwRequest.error.Contains("400"))
			{
				MemoryStream ms = new MemoryStream(_wwwRequest.bytes);
				responseError = (Error)NetworkManager.Instance.MySerializer.Deserialize(ms, null, typeof(Error));
			}

			if (_failure != null)
			{
				_failure(responseError, _wwwRequest.error);
			}

		}
		else
		{
			MemoryStream ms = new MemoryStream(_wwwRequest.bytes);
			_payloadReply = (InitResponse)NetworkManager.Instance.MySerializer.Deserialize(ms, null, typeof(InitResponse));

			// Only OK is accepted here, unlike the album calls, and the reply's security record is
			// not adopted.
			if (_failure != null && _payloadReply.error != null && (_payloadReply.error.message != Error.ErrorMessage.OK))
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
	
	public delegate void Success(RestInit restInit);
	public delegate void Failure(Error error, string errorTxt);
}
