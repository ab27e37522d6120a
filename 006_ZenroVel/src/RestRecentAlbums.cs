/*
 * Fetches the most recent albums of one id, capped by numAlbums. Send attaches the current session
 * security and posts the request as protobuf. NetworkDone retries transport errors, reports them
 * once retries run out, and otherwise decodes the reply and adopts its security record before
 * calling back.
 */
using UnityEngine;
using System.IO;
using AppProtos;
using ProtoBuf.Meta;

public class RestRecentAlbums : NetworkRestCall
{
	private RecentAlbumsRequest _payloadSent;
	private Success _success;
	private Failure _failure;

	public RecentAlbumsResponse PayloadReply {get;private set;}

	public RestRecentAlbums(string starID, int numAlbums, Success successDelegate, Failure failureDelegate) : base()
	{
		_payloadSent = new RecentAlbumsRequest();
		// Only one id is sent, although the request field holds a list.
		_payloadSent.zenmetorIds.Add(starID);
		_payloadSent.numberOfAlbums = numAlbums;
		_success = successDelegate;
		_failure = failureDelegate;
	}

	public override WWW Send()
	{
		MemoryStream stream = new MemoryStream();
		_payloadSent.payloadSecurity = NetworkManager.Instance.GetPayloadSecurity();
		NetworkManager.Instance.MySerializer.Serialize(stream, _payloadSent);
		
		_httpHeader.Clear();
		_httpHeader.Add("Accept", "application/x-protobuf");
		string url = NetworkManager.Instance.Hostname + "/api/recentalbums";
		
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

			// An error text containing 400 is decoded from the body into an Error; anything else
			// reports null.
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
			PayloadReply = (RecentAlbumsResponse)NetworkManager.Instance.MySerializer.Deserialize(ms, null, typeof(RecentAlbumsResponse));


			NetworkManager.Instance.ValidatePayloadSecurity(PayloadReply.payloadSecurity);

			// Any decoded reply goes straight to the success delegate; its error field is not
			// checked here, so callers must read PayloadReply.
			if (_success != null)
			{
				_success(this);
			}

		}


		worker.Release();
	}

	public delegate void Success(RestRecentAlbums recentAlbums);
	public delegate void Failure(Error error);
}
