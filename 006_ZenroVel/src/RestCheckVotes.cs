/*
 * Wraps one or more album ids in a CheckVotesRequest and queues it through NetworkManager.RestCall
 * on the game manager's coroutine runner. Both overloads return at once, and the result arrives
 * later through onSuccess or onFail.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf.Meta;
using AppProtos;

public class RestCheckVotes
{
	public static void Send(string albumID, System.Action<CheckVotesResponse> onSuccess, System.Action<Error> onFail)
	{
		Send(new List<string>() {albumID}, onSuccess, onFail);
	}

	public static void Send(List<string> albumIDs, System.Action<CheckVotesResponse> onSuccess, System.Action<Error> onFail)
	{
		CheckVotesRequest payload = new CheckVotesRequest();
		payload.albumIds.AddRange(albumIDs);

		var restCall = new GenericRestCall<CheckVotesRequest, CheckVotesResponse>(payload, "/api/checkvotes", onSuccess, onFail);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}

}
