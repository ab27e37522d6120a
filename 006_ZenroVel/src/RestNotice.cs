/*
 * Posts a caller-built notification request to /api/notice, on the default host or one given per
 * call, and returns the decoded reply through a success or failure delegate. Send stamps the
 * request with the current payload security and serializes it, and the worker then calls
 * NetworkDone to retry, decode, validate and report. The success delegate receives this object, so
 * the caller reads PayloadReply.
 */
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;
using AppProtos;

public class RestNotice : NetworkRestCall
{
	private NotificationRequest _payloadSent;
	private NotificationResponse _payloadReply;
	/// <summary>
	/// Host chosen at construction and used in place of the manager's hostname when building the
	/// URL.
	/// </summary>
	private string hostName;
	
	public NotificationResponse PayloadReply {
		get { return _payloadReply; }
	}
	
	public delegate void Success (RestNotice restNotice);

	public delegate void Failure (Error error);

	private Success _success = null;
	private Failure _failure = null;
	
	public RestNotice (NotificationRequest Msg, Success successDelegate, Failure failureDelegate, string hostName = null)
	{
		// The caller's request object is stored as given, and Send later sets its payloadSecurity.
		_payloadSent = Msg;
		// A null or empty host falls back to the manager's hostname as read now, so later changes
		// to that hostname do not affect this call.
		if (string.IsNullOrEmpty (hostName))
			this.hostName = NetworkManager.Instance.Hostname;
		else
			this.hostName = hostName;
		
		_success = successDelegate;
		_failure = failureDelegate;
	}
	
	override public WWW Send ()
	{	
		MemoryStream buf = new MemoryStream ();

		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();

		NetworkManager.Instance.MySerializer.Serialize (buf, _payloadSent);
		
		_httpHeader.Clear ();
		_httpHeader.Add ("Accept", "application/x-protobuf");
		
		string networkURL = hostName + "/api/notice";
		_wwwRequest = new WWW (networkURL, buf.ToArray (), _httpHeader);		
		return _wwwRequest;
	}
	
	override public void NetworkDone (NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// While retries remain, the count is decremented and the worker resends; no delegate
			// runs yet.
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
		
		MemoryStream buffer = new MemoryStream (_wwwRequest.bytes);
		_payloadReply = (NotificationResponse)NetworkManager.Instance.MySerializer.Deserialize (buffer, null, typeof(NotificationResponse));
		NetworkManager.Instance.ValidatePayloadSecurity (_payloadReply.payloadSecurity);
		// Failure needs a failure delegate and an error other than NONE or CREATE_PROFILE; every
		// other reply goes to the success delegate if set.
		if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != AppProtos.Error.ErrorMessage.NONE && _payloadReply.error.message != AppProtos.Error.ErrorMessage.CREATE_PROFILE) {
			_failure (_payloadReply.error);
		} else if (_success != null) {
			_success (this);
		}
		worker.Release();
	}
}
