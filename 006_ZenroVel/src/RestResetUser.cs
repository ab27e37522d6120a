/*
 * Asks the server to reset the player's data, selected by a bit flag, and reports back through
 * success and failure delegates. It follows the same Send-then-NetworkDone order as RestReport.
 * Send stamps payload security and posts the protobuf request to /api/resetplayer. NetworkDone
 * retries, fails, or parses the ResetPlayerResponse.
 */
using AppProtos;
using Network;
using ProtoBuf;
using System;
using UnityEngine;
using System.IO;

public class RestResetUser : NetworkRestCall
{
	public delegate void Success(RestResetUser userInfo);
	public delegate void Failure(Error error);

	/// What a reset may spare, one bit each (the request's flag carries the bits to reset);
	/// StarResetUserProcess always spares the player's beats. The bit value is this client's choice.
	public enum ResetBits
	{
		MMM_BEATS = 1,
	}

	private ResetPlayerRequest _payloadSent;
	private ResetPlayerResponse _payloadReply;

	private Success _success;
	private Failure _failure;

	public RestResetUser(int resetBitFlag, Success successDelegate, Failure failureDelegate)
	{
		_payloadSent = new ResetPlayerRequest();

        // A flag of 0 is sent as -1, whose two's-complement form has every bit set. For example,
        // passing MMM_BEATS (1) sends 1, and passing 0 sends -1.
        if (resetBitFlag != 0)
        {
            _payloadSent.flag = resetBitFlag;
        }
        else
        {
            _payloadSent.flag = -1;
        }
		_success = successDelegate;
		_failure = failureDelegate;
	}

	public ResetPlayerResponse PayloadReply
	{
		get { return _payloadReply; }
	}

	public override WWW Send()
	{
		MemoryStream requestPayloadStream = new MemoryStream();
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		NetworkManager.Instance.MySerializer.Serialize(requestPayloadStream, _payloadSent); // Serialize the ResetPlayerRequest message

		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");

		string hostname = NetworkManager.Instance.Hostname + "/api/resetplayer";
		_wwwRequest = new WWW(hostname, requestPayloadStream.ToArray(), _httpHeader);

		return _wwwRequest;
	}

	public override void NetworkDone(NetworkRestWorker worker)
	{
		if (!string.IsNullOrEmpty(_wwwRequest.error))
		{
			// Attempt to retry the call
			if (_retries > 0)
			{
				_retries--;
				// Returns before Release, so the worker is not released while the retry is
				// pending.
				worker.Retry(2f);
				return;
			}
			else
			{
				Error error = null;
				// Only an error text containing "400" leads to parsing the body; otherwise the
				// failure delegate gets null.
				if (_wwwRequest.error.Contains("400"))
				{
					MemoryStream replyPayloadStream = new MemoryStream(_wwwRequest.bytes);
					error = NetworkManager.Instance.MySerializer.Deserialize(replyPayloadStream, null, typeof(Error)) as Error;
				}

				if (_failure != null)
				{
					_failure(error);
				}
			}
		}
		else
		{
			// Evaluate the reply payload
			MemoryStream replyPayloadStream = new MemoryStream(_wwwRequest.bytes);
			_payloadReply = NetworkManager.Instance.MySerializer.Deserialize(replyPayloadStream, null, typeof(ResetPlayerResponse)) as ResetPlayerResponse;
			// Runs before the error check, so it sees every parsed reply, including those carrying
			// an error.
			NetworkManager.Instance.ValidatePayloadSecurity(_payloadReply.payloadSecurity);

			// Replies with INVALID_SESSION or GRANT_FAILED still go to the success delegate, as
			// does any error reply when no failure delegate is set.
			if (_failure != null && _payloadReply.error != null && _payloadReply.error.message != Error.ErrorMessage.INVALID_SESSION && _payloadReply.error.message != Error.ErrorMessage.GRANT_FAILED)
			{
				_failure(_payloadReply.error);
			}
			else
			{
				if (_success != null)
				{
					_success(this);
				}
			}
		}

		worker.Release();
	}
}
