/*
 * Fetches the rap entries a user has uploaded and caches them per user id. DownloadRealRapInfo
 * sets InProgress and starts the request, optionally limited to the given rap ids. The success
 * handler stores the reply's list under the id that was sent, and both handlers clear InProgress.
 * GetRealRapsForUser returns null until a fetch for that user has succeeded.
 */
using AppProtos;
using System.Collections.Generic;
using UnityEngine;

using pellaNo.Objects;

public class StarFindRealRapProcess
{
    public static bool InProgress = false;
    static Dictionary<string, List<RealRap>> uploadedRaps = new Dictionary<string, List<RealRap>>();
    
    public static List<RealRap> GetRealRapsForUser(string zenmetorID)
    {
        List<RealRap> realRaps;
        if (uploadedRaps.TryGetValue(zenmetorID, out realRaps))
        {
            return realRaps;
        }
            
        return null;
    }

	static public void DownloadRealRapInfo(string zenmetorID, List<string> rapIDs= null)
    {
        InProgress = true;

        RestFindRealRap restReportRequest = new RestFindRealRap(
            zenmetorID,
            new RestFindRealRap.Success(SuccessFindRealRaps),
            new RestFindRealRap.Failure(FailureFindRealRaps),
			rapIDs);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restReportRequest));
    }
    
    static public void SuccessFindRealRaps(RestFindRealRap foundRaps)
    {
        InProgress = false;

        if (foundRaps != null && 
            foundRaps.PayloadSent != null &&
            foundRaps.PayloadReply != null &&
            foundRaps.PayloadReply.realRaps != null &&
            !string.IsNullOrEmpty(foundRaps.PayloadSent.zenmetorId))
        {
            // A later fetch for the same user replaces the whole list, even if that fetch was
            // limited to a few rap ids.
            uploadedRaps[foundRaps.PayloadSent.zenmetorId] = foundRaps.PayloadReply.realRaps;
        }
    }

    static public void FailureFindRealRaps(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        InProgress = false;
    }

    
}
