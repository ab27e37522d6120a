/*
 * Saves crib rooms to the server and reports each result through caller callbacks carried in a
 * RestContext with the request. A pending count tracks overlapping requests. Each handler lowers
 * the count and then invokes the stored callback for every room.
 */
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarSaveCribRoomProcess
{
	public delegate void Success(Room protoRoom);
 	public delegate void Failure(string zenmetorId, int roomId);
	
	private class RestContext
	{
		public Success callbackSuccess;
		public Failure callbackFailure;
	}

	static private int _activeRequestCount = 0; //used to track pending requests
	static public bool InProgress { get { return (_activeRequestCount > 0); } } //i.e., are multiple requests processing?


	public static void SaveRooms(Success success, Failure failure, params Room[] protoRooms)
	{
		// With no game manager to run the coroutine, nothing is sent.
		if(StarGameManager.Instance == null)
			return;
		
		SaveCribItemRequest cribRoomItemRequest = new SaveCribItemRequest();
		// Null rooms are dropped. If none remain, no request is sent and the pending count stays
		// the same.
		foreach(Room room in protoRooms)
		{
			if (room != null)
				cribRoomItemRequest.rooms.Add(room);
		}
		
		if(cribRoomItemRequest.rooms.Count == 0)
		{
			return;
		}
		
		++_activeRequestCount;
		RestContext restContext = new RestContext();
		restContext.callbackSuccess = success;
		restContext.callbackFailure = failure;
		RestSaveCribRoom restSaveCribRoom = new RestSaveCribRoom(cribRoomItemRequest,
		                                                         restContext,
		                                                         new RestSaveCribRoom.Success(SuccessSaveRooms),
		                                                         new RestSaveCribRoom.Failure(FailureSaveRooms));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restSaveCribRoom));
	}
	
	public static void SuccessSaveRooms(RestSaveCribRoom restObject)
	{
		--_activeRequestCount; //decrement request count
		
		RestContext restContext = restObject.Context as RestContext;
		Success callbackSuccess = restContext.callbackSuccess;
		// Only instance-method callbacks run, since Target is null for static ones. Success
		// reports each room from the reply, not from the request.
		if(callbackSuccess != null && callbackSuccess.Target != null)
		{
			foreach(Room room in restObject.PayloadReply.rooms)
				callbackSuccess(room);
		}
	}
	
	public static void FailureSaveRooms(Error error, RestSaveCribRoom restObject)
	{
		--_activeRequestCount; //decrement request count
		
		RestContext restContext = restObject.Context as RestContext;
		Failure callbackFailure = restContext.callbackFailure;
		if(callbackFailure != null && callbackFailure.Target != null)
		{
			// Failure reports each sent room by its player id. A room id that does not parse
			// becomes 0.
			foreach(Room room in restObject.PayloadSent.rooms)
			{
				int roomId = 0;
				int.TryParse(room.roomId, out roomId);
				callbackFailure(room.playerId, roomId);
			}
		}
	}
}
