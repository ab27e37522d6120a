/*
 * Asks for album ranks within one leaderboard bracket. All the given album ids go into a single
 * RankLeaderboard entry keyed by the bracket, and that entry is the only one in the request. The
 * request is queued through NetworkManager.RestCall, and the results reach the callbacks later.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf.Meta;
using AppProtos;


public class RestRankLeaderboard
{
	/// <summary>
	/// Convenience overload that wraps the single id in a one-element list.
	/// </summary>
	public static void Send(string bracketKey, string albumID, System.Action<RankLeaderboardResponse> onSuccess, System.Action<Error> onFail)
	{
		List<string> albumIDList = new List<string>();
		albumIDList.Add(albumID);
		Send(bracketKey, albumIDList, onSuccess, onFail);
	}

	public static void Send(string bracketKey, List<string> albumIDs, System.Action<RankLeaderboardResponse> onSuccess, System.Action<Error> onFail)
	{
		RankLeaderboard rankLeaderboard = new RankLeaderboard();
		rankLeaderboard.albumIds.AddRange(albumIDs); 
		rankLeaderboard.key = bracketKey;

		RankLeaderboardRequest payload = new RankLeaderboardRequest();
		payload.rankLeaderboard.Add(rankLeaderboard);

		var restCall = new GenericRestCall<RankLeaderboardRequest, RankLeaderboardResponse>(payload, "/api/albumrank", onSuccess, onFail);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}

}
