/*
 * Builds a FindAlbumsRequest from the given album ids and queues it as a coroutine through
 * NetworkManager.RestCall. The caller gets results only through the callbacks, never a return
 * value.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf.Meta;
using AppProtos;

public class RestFindAlbums
{
	public static void Send(List<string> albumIDs, System.Action<FindAlbumsResponse> onSuccess, System.Action<Error> onFail)
	{
		FindAlbumsRequest payload = new FindAlbumsRequest();
		payload.albumIds.AddRange(albumIDs);

		var restCall = new GenericRestCall<FindAlbumsRequest, FindAlbumsResponse>(payload, "/api/findalbums", onSuccess, onFail);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}
}
