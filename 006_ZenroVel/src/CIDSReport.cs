/*
 * Sends an identity report for the current player, without reading the reply. It builds a JSON
 * body with the game id, the player id, two device identifiers and any signed-in account or
 * analytics identifiers, and posts it to a fixed endpoint. PrepareCIDSRequest and OnBussinesToken
 * both start SendCIDSRequest as a coroutine on StarGameManager. When the post finishes, loading
 * moves to the next stage whatever the outcome. OnBussinesToken removes itself from the event
 * handler before sending, so it runs at most once per registration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenmetor.Plugins;
public class CIDSReport : MonoBehaviour
{
    static readonly string cidsURL = "https://identity.example/v1/identity";
    static readonly string gameId = "com.example.spotlight";

    /// <summary>
    /// Every branch starts the same coroutine, so the request goes out whatever the login and token
    /// state is.
    /// </summary>
    public static void PrepareCIDSRequest()
    {
        if (NetworkUserProxy.Instance.FacebookLoginId != string.Empty)
        {
            if (NetworkUserProxy.Instance.FacebookBusinesToken == string.Empty)
                StarGameManager.Instance.StartCoroutine(SendCIDSRequest());
            else
                StarGameManager.Instance.StartCoroutine(SendCIDSRequest());
        }
        else
            StarGameManager.Instance.StartCoroutine(SendCIDSRequest());
    }

    /// <summary>
    /// The body has the form {gameId, playerId, devices:[{identifier, idType}], credentials:[...]}.
    /// devices always holds two entries, and credentials holds zero to three.
    /// </summary>
    public static IEnumerator SendCIDSRequest()
    {
        Dictionary<string, object> jsonReqBody = new Dictionary<string, object>();
        jsonReqBody.Add("gameId", gameId);
        jsonReqBody.Add("playerId", NetworkUserProxy.Instance.ZenmetorId);

        // create a json list of devices.
        List<Dictionary<string, object>> devices = new List<Dictionary<string, object>>();
        List<Dictionary<string, object>> credentials = new List<Dictionary<string, object>>();

        Dictionary<string, object> GAID = new Dictionary<string, object>();
        GAID.Add("identifier", AJavaTools.DeviceInfo.GetAdvertisingId());
        GAID.Add("idType", "DEVICE_GAID");
        devices.Add(GAID);

        Dictionary<string, object> ANDROID_ID = new Dictionary<string, object>();
        ANDROID_ID.Add("identifier", AJavaTools.DeviceInfo.GetAndroidID());
        ANDROID_ID.Add("idType", "DEVICE_ANDROID_ID");
        devices.Add(ANDROID_ID);

        // The play-services player id is added as a credential only while signed in.
        if (ASocialManager.Instance.IsSignedInGPGS())
        {
            Dictionary<string, object> GOOGLE_PLAY_GAME = new Dictionary<string, object>();
            GOOGLE_PLAY_GAME.Add("identifier", ASocialManager.Instance.GetPGSPlayerId());
            GOOGLE_PLAY_GAME.Add("idType", "GOOGLE_PLAY_GAME");
            credentials.Add(GOOGLE_PLAY_GAME);
        }
        jsonReqBody.Add("devices", devices);
        // create json list of credentials.
        if (NetworkUserProxy.Instance.FacebookLoginId != string.Empty)
        {
            Dictionary<string, object> FACEBOOK = new Dictionary<string, object>();
            FACEBOOK.Add("identifier", ASocialManager.Instance.GetUserBusinessToken());
            FACEBOOK.Add("idType", "FACEBOOK");
            credentials.Add(FACEBOOK);
        }
        // The null check comes before the call, so a missing analytics object adds nothing; an
        // empty identifier also adds no entry.
        if( StarAnalytics.analytics != null && StarAnalytics.analytics.GetAnalyticsDeviceIdentifier() != string.Empty )
        {
		    Dictionary<string, object> FACEBOOK = new Dictionary<string, object>();
		    FACEBOOK.Add("identifier", StarAnalytics.analytics.GetAnalyticsDeviceIdentifier());
		    FACEBOOK.Add("idType", "DEVICE_ANALYTICS");
		    credentials.Add(FACEBOOK);
        }

        jsonReqBody.Add("credentials", credentials);

        // The body is serialised with LitJson and encoded with the platform default encoding;
        // passing a body makes WWW send a POST.
        WWW www = new WWW(cidsURL, System.Text.Encoding.Default.GetBytes(LitJson.JsonMapper.ToJson(jsonReqBody)));
        yield return www;

        // Neither the response nor any error is read, so the next load stage follows in every
        // case.
        StarProjectLoadScene.NextLoadStage();
    }

    public static void OnBussinesToken(pellaNo.gtEvent none = null)
    {
        StarGameManager.Instance.EventHandler.RemoveCallbacks(pellaNo.Manager.gtGameManager.EAction.FBBusinessToken, OnBussinesToken);
        StarGameManager.Instance.StartCoroutine(SendCIDSRequest());
    }
}
