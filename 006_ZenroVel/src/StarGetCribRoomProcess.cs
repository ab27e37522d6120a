/*
 * Loads crib rooms for one player from the server and reports each requested room through caller
 * callbacks. GetRooms builds one request for all room ids, stores the callbacks in a RestContext
 * that travels with the request, and counts the request as pending. The success or failure handler
 * takes the callbacks back out and lowers the count. InProgress stays true while any request is
 * pending, so several requests may overlap.
 */
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarGetCribRoomProcess
{
	public delegate void Success(string zenmetorId, int roomId, RoomCribItem roomData);
 	public delegate void Failure(string zenmetorId, int roomId);
	
	private class RestContext
	{
		public Success callbackSuccess;
		public Failure callbackFailure;
	}
	
	static private int _activeRequestCount = 0; //used to track pending requests
	static public bool InProgress { get { return (_activeRequestCount > 0); } } //i.e., are multiple requests processing?
	

	public static void GetRooms(Success success, Failure failure, string zenmetorId, params int[] roomId)
	{
		// Without a success callback no request is sent and the pending count stays the same.
		if(success == null)
			return;
		
		GetRoomCribItemRequest cribRoomItemRequest = new GetRoomCribItemRequest();
		cribRoomItemRequest.playerId = zenmetorId;
		foreach (int roomIdValue in roomId)
			cribRoomItemRequest.roomId.Add(roomIdValue.ToString());
		
		++_activeRequestCount;
		RestContext restContext = new RestContext();
		restContext.callbackSuccess = success;
		restContext.callbackFailure = failure;
		RestGetCribRoom restGetCribRoom = new RestGetCribRoom(cribRoomItemRequest,
		                                                      restContext,
		                                                      new RestGetCribRoom.Success(SuccessGetRoom),
		                                                      new RestGetCribRoom.Failure(FailureGetRoom));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restGetCribRoom));
	}
	
	public static void SuccessGetRoom(RestGetCribRoom restObject)
	{
		--_activeRequestCount; //decrement request count
		
		RestContext restContext = restObject.Context as RestContext;
		Success callbackSuccess = restContext.callbackSuccess;
		// Target is null for delegates bound to static methods, so only instance-method callbacks
		// are invoked here.
		if(callbackSuccess != null && callbackSuccess.Target != null)
		{
			foreach(string roomIdStr in restObject.PayloadSent.roomId)
			{
				//if server a request for a roomId, but didn't find the rooom, it won't return a RoomCribItem for that roomId; so locate if it exists, and its null when not found
				RoomCribItem roomData = restObject.PayloadReply.cribRoomData.Find(r => r.roomId == roomIdStr);
				
				// A room id that does not parse as an integer is reported as 0.
				int roomId = 0;
				int.TryParse(roomIdStr, out roomId);
				callbackSuccess(restObject.PayloadSent.playerId, roomId, roomData);
			}
		}
	}
	
	public static void FailureGetRoom(Error error, RestGetCribRoom restObject)
	{
		--_activeRequestCount; //decrement request count
		
		RestContext restContext = restObject.Context as RestContext;
		Failure callbackFailure = restContext.callbackFailure;
		if(callbackFailure != null && callbackFailure.Target != null)
		{
			foreach(string roomIdStr in restObject.PayloadSent.roomId)
			{
				int roomId = 0;
				// Unlike the success path, ids that do not parse are skipped instead of being
				// reported as 0.
				if(int.TryParse(roomIdStr, out roomId))
					callbackFailure(restObject.PayloadSent.playerId, roomId);
			}
		}
	}
}
