/*
 * Registers a push token for a platform with the server. RegPushNotification sets InProgress and
 * starts the REST call. Success clears the flag. Failure shows a dialog and clears it only when
 * the player dismisses that dialog.
 */
using System;
using AppProtos;
using UnityEngine;
using pellaNo.Objects;

public class StarRegPushProcess
{
    public static bool InProgress = false;
       
	static public void RegPushNotification(string platform, string pushToken)
    {
        InProgress = true;

        RestRegPush restRegPushdRequest = new RestRegPush(
            platform,
			pushToken,
            new RestRegPush.Success(SuccessRegPush),
            new RestRegPush.Failure(FailureRegPush)
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restRegPushdRequest));
    }

    static public void SuccessRegPush(RestRegPush restRegPush)
    {
        InProgress = false;
    }

    static public void FailureRegPush(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        // With no dialog manager, the failure is silent and InProgress stays true.
        if (gtStaticComponent<StarDialogManager>.Instance != null)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Reg Push Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }

    private static void DialogOkay(System.Object empty)
    {
        InProgress = false;
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }
}
