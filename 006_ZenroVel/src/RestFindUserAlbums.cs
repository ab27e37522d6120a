/*
 * Asks for the albums of one zenmetor id by queuing a generic request through
 * NetworkManager.RestCall. It returns immediately, and the outcome reaches onSuccess or onFail.
 */
using UnityEngine;
using AppProtos;

public class RestFindUserAlbums
{
	public static void Send(string zenmetorID, System.Action<FindUserAlbumsResponse> onSuccess, System.Action<Error> onFail)
	{
		FindUserAlbumsRequest payload = new FindUserAlbumsRequest();
		payload.zenmetorId = zenmetorID;

		var restCall = new GenericRestCall<FindUserAlbumsRequest, FindUserAlbumsResponse>(payload, "/api/finduseralbums", onSuccess, onFail);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}
}
