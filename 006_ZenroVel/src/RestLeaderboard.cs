/*
 * Requests one page of a leaderboard bracket. beginIndex is fixed at 0, so only the first page is
 * ever asked for, and pageSize sets its size. The reply is handled like the other album calls:
 * transport errors are retried, then reported, and a decoded reply refreshes session security
 * before choosing the callback.
 */
using UnityEngine;
using System.IO;
using AppProtos;
using ProtoBuf.Meta;

public class RestLeaderboard : NetworkRestCall
{
	private LeaderboardRequest _payloadSent;
	private Success _success;
	private Failure _failure;

	public LeaderboardResponse PayloadReply {get;private set;}

	public RestLeaderboard(string bracketKey, int pageSize,Success successDelegate, Failure failureDelegate) : base()
	{
		_payloadSent = new LeaderboardRequest();
		_payloadSent.key = bracketKey;
		_payloadSent.beginIndex = 0;
		_payloadSent.pageSize = pageSize;
		_success = successDelegate;
		_failure = failureDelegate;
	}

	public override WWW Send()
	{

		MemoryStream stream = new MemoryStream();
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);
		
		// Clearing first means running Send again on this object adds the Accept header to an
		// empty set.
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		string url = NetworkManager.Instance.Hostname + "/api/leaderboard";
		
		_wwwRequest = new WWW(url, stream.ToArray(), _httpHeader);
		
		return _wwwRequest;
	}

	public override void NetworkDone(NetworkRestWorker worker)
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

			// An error text containing 400 has its body decoded as an Error; other errors give the
			// failure callback null.
			if (_wwwRequest.error.Contains("400"))
			{
				MemoryStream ms = new MemoryStream(_wwwRequest.bytes);
				responseError = (Error)NetworkManager.Instance.MySerializer.Deserialize(ms, null, typeof(Error));
			}
			
			if (_failure != null)
			{
				_failure(responseError);
			}



		}
		else
		{
			MemoryStream ms = new MemoryStream(_wwwRequest.bytes);
			PayloadReply = (LeaderboardResponse)NetworkManager.Instance.MySerializer.Deserialize(ms, null, typeof(LeaderboardResponse));


			// A reply with no security record leaves the current session unchanged.
			NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);


			// An error of OK or NO_CHANGE is treated as success.
			if (_failure != null && PayloadReply.error != null && (PayloadReply.error.message != Error.ErrorMessage.OK && PayloadReply.error.message != Error.ErrorMessage.NO_CHANGE))
			{
				_failure(PayloadReply.error);
			}
			else if (_success != null)
			{
				_success(this);
			}
		}


		worker.Release();
	}

	public delegate void Success(RestLeaderboard restLeaderboard);
	public delegate void Failure(Error error);
}
