/*
 * Uploads a recorded rap with its thumbnail, beat name and length, and caches the server's record
 * by rap name. UploadRealRap reads the bytes from the given WWW and starts the request under the
 * local user's id. Success clears InProgress, logs an analytics event, caches the returned record
 * and notifies the social manager. Failure only clears InProgress.
 */
using System;
using AppProtos;
using System.Collections.Generic;
using pellaNo.Objects;
using UnityEngine;

public class StarUploadRealRapProcess
{
	public static bool InProgress = false;
	static Dictionary<string, RealRap> uploadedRaps = new Dictionary<string, RealRap>();
	
	public static RealRap GetRealRapInfo(string rapName)
	{
        RealRap realRap;
        if (uploadedRaps.TryGetValue(rapName, out realRap))
        {
			return realRap;
		}
		
		return null;
	}

    static public void UploadRealRap(string rapName, WWW rapStream, Sprite rapThumbnail, String beatName, long rapLength)
    {
        InProgress = true;

        RestCreateRealRap restCreateRealRap = new RestCreateRealRap(
            NetworkUserProxy.Instance.ZenmetorId,
            rapName,
            beatName,
            rapStream.bytes,
            rapLength,
            rapThumbnail,
            new RestCreateRealRap.Success(SuccessUploadRealRap),
            new RestCreateRealRap.Failure(FailureUploadRealRap));
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCreateRealRap));
		
    }

	static public void SuccessUploadRealRap(RestCreateRealRap realRapData)
	{
		InProgress = false;
		StarAnalyticsEvents.RapsPublishedEvent();
		
		if (realRapData != null && 
		    realRapData.PayloadSent != null &&
		    realRapData.PayloadReply != null &&
		    realRapData.PayloadReply.realRap != null &&
		    !string.IsNullOrEmpty(realRapData.PayloadReply.realRap.realRapName))
		{
			// The entry is keyed by the name that was sent, while the check is on the name
			// returned. A later upload with the same name replaces the cached entry.
			uploadedRaps[realRapData.PayloadSent.realRap.realRapName] = realRapData.PayloadReply.realRap;
		}
		
		// The social manager is notified after every success, whether or not the record was
		// cached.
		ASocialManager.Instance.OnCreateARap();
	}
	
	static public void FailureUploadRealRap(Error error)
	{
		string errorString = string.Empty;
		
		if (error != null)
		{
			errorString = error.message.ToString();
		}
		
		InProgress = false;
	}
    
}
