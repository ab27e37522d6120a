/*
 * Asks the server to reset a user's data and reports the outcome through one stored callback,
 * which is cleared after it runs.
 */
using System;
using AppProtos;
using UnityEngine;

using pellaNo.Objects;

public class StarResetUserProcess
{
    public static bool InProgress = false;

    public static void ResetUser(System.Action<bool, string> callback = null, int resetBitFlag = 0)
    {
        resultCallBack = callback;
        InProgress = true;

        // The MMM_BEATS bit is set and the whole mask is then inverted, so the value sent has the
        // chosen bits cleared and all others set. For example, flag 0 sends a value where only the
        // MMM_BEATS bit is 0.
        resetBitFlag |= (int)RestResetUser.ResetBits.MMM_BEATS;

        RestResetUser restResetUserRequest = new RestResetUser(~resetBitFlag,
            new RestResetUser.Success(SuccessResetUser),
            new RestResetUser.Failure(FailureResetUser)
            );

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restResetUserRequest));
    }

    /// <summary>
    /// Held statically; a second ResetUser before the reply replaces it, so only the later callback
    /// is told.
    /// </summary>
    public static Action<bool, string> resultCallBack;

    public static void SuccessResetUser(RestResetUser restResetUser)
    {
        if (resultCallBack != null)
        {
            resultCallBack(true, "Succeeded");
            resultCallBack = null;
        }

        InProgress = false;

        if (restResetUser.PayloadReply.result != null)
        {
        }
    }

    public static void FailureResetUser(Error error)
    {
        if (resultCallBack != null)
        {
            resultCallBack(false, "Failed user wipe save");
            resultCallBack = null;
        }

        InProgress = false;
    }
}
