/*
 * DefaultGluonFactory hands out the shared Gluon object, and LoginGameCenterFlow drives GameCenter
 * login, registration and association against the Gluon back end. Each public entry point stores
 * the caller's callback in one shared field and sends a request through GluonInternal, passing
 * identity values read from Gluon.Instance. The matching response handler then runs. On success it
 * copies the returned identity into Gluon.Instance, writes it to PlayerPrefs and saves. On failure
 * it records the error on Gluon.Instance, and only the authenticate path also wipes the stored
 * identity. Either way it ends by passing a bool to the stored callback through a guarded trigger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zenmetor.Gluon;
using zenmetor.Gluon.Internal;
using UnityEngine;
using System.Diagnostics;
using System.Linq;

namespace zenmetor.Gluon 
{
	/// <summary>
	/// Implements GluonFactory by reading GluonImpl.Instance at each access of the property rather
	/// than keeping its own reference.
	/// </summary>
	public class DefaultGluonFactory : zenmetor.Gluon.GluonFactory
	{
		public Gluon Gluon 
		{
            get
            { 
				return GluonImpl.Instance; 
			}
		}
	}


}


//
// LoginGameCenterFlow.cs
//
// This class handles the login flow for GameCenter
//

public class LoginGameCenterFlow
{
    /// <summary>
    /// Receives true only after the response values have been stored and PlayerPrefs saved, and
    /// false after the error has been recorded.
    /// </summary>
    public delegate void OnGameCenterLoginCompleteDelegate(bool success);
    /// <summary>
    /// Each public entry point overwrites this field, so if two requests are outstanding, both
    /// responses report to whichever callback was set last.
    /// </summary>
    public OnGameCenterLoginCompleteDelegate onGameCenterLoginComplete;

    public float? timeout = null; //uses default value in gluon

    /// <summary>
    /// With no callback set this does nothing; an exception thrown by the callback is caught here,
    /// so it never unwinds into the response handler that called it.
    /// </summary>
    private void TriggerCallersLoginDelegate(bool success)
    {
        if (onGameCenterLoginComplete != null)
        {
            try
            {
                // Wrap call to onGameCenterLoginComplete in a try/catch
                onGameCenterLoginComplete(success);
            }
            catch (Exception e)
            {
                // Skipping one frame leaves out this method itself, so these frames start at
                // whoever called TriggerCallersLoginDelegate.
                var stackTrace = new StackTrace(1, true);
                var exceptionTrace = new StackTrace(e, true);

                // Frames from the throw site come first and the caller's frames follow, so the
                // combined list reads from where the callback failed outward to the handler that
                // triggered it.
                var stackFrames = exceptionTrace.GetFrames().ToList();
                stackFrames.AddRange(stackTrace.GetFrames().ToList());

                // If one was thrown, redirect it through "OnException".
                GluonClient.Instance.OnException(e, stackFrames);
            }
        }
    }

    /// <summary>
    /// Handles the reply to LoginGamecenterPlayer: success stores the new identity, failure clears
    /// both the in-memory identity and its PlayerPrefs copies.
    /// </summary>
    private void OnAuthenticated(AuthenticateGameCenterPlayerMessage aepm)
    {        
        GluonClient.Instance.LogMessage("[GameCenterFlow] OnAuthenticated called!");
        if (aepm.succeeded)
        {
            GluonClient.Instance.LogMessage("[GameCenterFlow] Authenticate GameCenter Successful!");

            Gluon.Instance.zenmetorId = aepm.response.zenmetorId;
            Gluon.Instance.loginId = aepm.response.loginId;
            Gluon.Instance.session = aepm.response.session;
            Gluon.Instance.playerInfo.playerId = aepm.response.playerInfo.playerId;
            Gluon.Instance.playerInfo.nickName = aepm.response.playerInfo.nickName;
            Gluon.Instance.loginType = LoginType.GAMECENTER;
            // The GameCenter id comes from the request carried in the message, not from the
            // response fields used above.
            Gluon.Instance.gameCenterId = aepm.request.gameCenterId;

            // These keys persist the login across launches; gluon_login_id is read back by
            // LoginGamecenterPlayer when no login id is in memory.
            PlayerPrefs.SetString("gluon_login_type", Gluon.Instance.loginType.ToString());
            PlayerPrefs.SetString("gluon_game_center_id", Gluon.Instance.gameCenterId);
            PlayerPrefs.SetString("gluon_player_id", Gluon.Instance.playerInfo.playerId);
            PlayerPrefs.SetString("gluon_login_id", Gluon.Instance.loginId);

            // An empty or null session removes the stored key instead of writing an empty value,
            // so a session from an earlier login cannot linger after this one.
            if (string.IsNullOrEmpty(aepm.response.session))
            {
                if (PlayerPrefs.HasKey("session"))
                {
                    PlayerPrefs.DeleteKey("session");
                }
            }
            else
            {
                PlayerPrefs.SetString("session", aepm.response.session);
            }
            // Saving before the callback means the values are already written when the caller
            // reacts to success.
            PlayerPrefs.Save();

            TriggerCallersLoginDelegate(true);
        }
        else
        {
            // A banned device only adds this log line; the rest of the failure handling is the
            // same as for any other error.
            if (aepm.response.errorType == ErrorType.DEVICE_BANNED)
            {
                GluonClient.Instance.LogMessage("[GameCenterFlow] OnAuthenticated Device Banned !");
            }

            GluonClient.Instance.LogMessage("[GameCenterFlow] OnAuthenticated Failed!");
            GluonClient.Instance.LogMessage("[GameCenterFlow] Error Type: " + aepm.response.errorType + "\nDescription: " + aepm.response.description);

            // The caller's callback gets only a bool, so the reason for failure is left here for
            // it to read.
            Gluon.Instance.loginError = aepm.response.errorType;
            Gluon.Instance.loginErrorDescription = "AuthenticateEmailPlayer error: " + aepm.response.description;

            // Resets the identity fields set on success, plus lastLoginType and the client's
            // redBlackLoginComplete flag, so no half-valid login state remains.
            GluonClient.Instance.LogMessage("[GameCenterFlow] Resetting Instance variables and PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);            
            Gluon.Instance.zenmetorId = null;
            Gluon.Instance.loginId = null;
            Gluon.Instance.playerInfo.nickName = null;
            Gluon.Instance.playerInfo.playerId = null;
            Gluon.Instance.session = null;
            Gluon.Instance.lastLoginType = string.Empty;
            GluonClient.Instance.redBlackLoginComplete = false;

            // Delete all login and anonymous credentials          
            if (PlayerPrefs.HasKey("gluon_login_type"))
            {
                PlayerPrefs.DeleteKey("gluon_login_type");
            }

            // Delete game_center_id
            if (PlayerPrefs.HasKey("gluon_game_center_id"))
            {
                PlayerPrefs.DeleteKey("gluon_game_center_id");
            }

            // Delete player_id
            if (PlayerPrefs.HasKey("gluon_player_id"))
            {
                PlayerPrefs.DeleteKey("gluon_player_id");
            }

            // Each key is checked before deletion, so a failure on a fresh install with nothing
            // stored simply skips these deletes.
            if (PlayerPrefs.HasKey("gluon_login_id"))
            {
                PlayerPrefs.DeleteKey("gluon_login_id");
            }
            PlayerPrefs.Save();
            
            TriggerCallersLoginDelegate(false);
        }
    }

    /// <summary>
    /// Picks the login id in order: the one in memory, then the saved gluon_login_id, then the
    /// device identifier. For example, on a fresh install both earlier sources are empty, GetString
    /// returns string.Empty, and the device identifier is used.
    /// </summary>
    public void LoginGamecenterPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate oEA)
    {
        onGameCenterLoginComplete = oEA;
        GluonClient.Instance.LogMessage("[GameCenterFlow] Callback set, now attempting to login with GameCenter...", LogLevel.LOG_LEVEL_DEBUG);
        
        if (string.IsNullOrEmpty(Gluon.Instance.loginId))
        {
            Gluon.Instance.loginId = PlayerPrefs.GetString("gluon_login_id", string.Empty);
        }
        if (string.IsNullOrEmpty(Gluon.Instance.loginId))
        {
            Gluon.Instance.loginId = SystemInfo.deviceUniqueIdentifier;
        }
        // If every source came back empty, this only logs a warning, and the request below is
        // still sent with the empty id.
        if (string.IsNullOrEmpty(Gluon.Instance.loginId))
        {
            GluonClient.Instance.LogMessage("[GameCenterFlow] Somehow we were unable to set the device id", LogLevel.LOG_LEVEL_WARN);
        }

        // OnAuthenticated receives the reply; the player id is whatever Gluon.Instance holds at
        // this moment.
        GluonInternal.AuthenticateGameCenterPlayer(Gluon.Instance.playerInfo.playerId, Gluon.Instance.loginId, gameCenterId, Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAuthenticated, null);
    }

    /// <summary>
    /// Success mirrors OnAuthenticated. Failure only records the error, leaving the in-memory
    /// identity and PlayerPrefs as they were.
    /// </summary>
    private void OnRegistered(RegisterGameCenterPlayerMessage repm)
    {        
        GluonClient.Instance.LogMessage("[GameCenterFlow] OnRegistered called!");
        if (repm.succeeded)
        {
            // Login succeeded
            GluonClient.Instance.LogMessage("[GameCenterFlow] Register GameCenter Successful!");            

            Gluon.Instance.zenmetorId = repm.response.zenmetorId;
            Gluon.Instance.loginId = repm.response.loginId;
            Gluon.Instance.session = repm.response.session;
            Gluon.Instance.playerInfo.playerId = repm.response.playerInfo.playerId;
            Gluon.Instance.playerInfo.nickName = repm.response.playerInfo.nickName;
            Gluon.Instance.loginType = LoginType.GAMECENTER;
            Gluon.Instance.gameCenterId = repm.request.gameCenterId;

            PlayerPrefs.SetString("gluon_login_type", Gluon.Instance.loginType.ToString());
            PlayerPrefs.SetString("gluon_game_center_id", Gluon.Instance.gameCenterId);
            PlayerPrefs.SetString("gluon_player_id", Gluon.Instance.playerInfo.playerId);
            PlayerPrefs.SetString("gluon_login_id", Gluon.Instance.loginId);

            if (string.IsNullOrEmpty(repm.response.session))
            {
                if (PlayerPrefs.HasKey("session"))
                {
                    PlayerPrefs.DeleteKey("session");
                }
            }
            else
            {
                PlayerPrefs.SetString("session", repm.response.session);
            }
            PlayerPrefs.Save();

            TriggerCallersLoginDelegate(true);
        }
        else
        {
            // Login Failed
            GluonClient.Instance.LogMessage("[GameCenterFlow] OnRegistered Failed!");
            GluonClient.Instance.LogMessage("[GameCenterFlow] Error Type: " + repm.response.errorType + "\nDescription: " + repm.response.description);
            
            Gluon.Instance.loginError = repm.response.errorType;
            Gluon.Instance.loginErrorDescription = "RegisterGameCenterPlayer error: " + repm.response.description;

            TriggerCallersLoginDelegate(false);
        }
    }

    /// <summary>
    /// Unlike LoginGamecenterPlayer, this applies no fallback for the login id and sends whatever
    /// Gluon.Instance.loginId currently holds.
    /// </summary>
    public void RegisterGameCenterPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate oEA)
    {
        onGameCenterLoginComplete = oEA;
        GluonClient.Instance.LogMessage("[GameCenterFlow] Callback set, now attempting to register GameCenter...", LogLevel.LOG_LEVEL_DEBUG);
        GluonInternal.RegisterGameCenterPlayer(Gluon.Instance.playerInfo.playerId, Gluon.Instance.loginId, gameCenterId, Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnRegistered, null);
    }
    
    /// <summary>
    /// Handles the reply to AssociateGameCenterToAdditionalPlayer. Success replaces the current
    /// identity with the one returned, and failure records the error without clearing anything.
    /// </summary>
    private void OnAssociated(AssociateGameCenterToAdditionalPlayerMessage aepm)
    {        
        GluonClient.Instance.LogMessage("[GameCenterFlow] OnAssociated called!");
        if (aepm.succeeded)
        {
            // Login succeeded
            GluonClient.Instance.LogMessage("[GameCenterFlow] Associate GameCenter Successful!");            

            Gluon.Instance.zenmetorId = aepm.response.zenmetorId;
            Gluon.Instance.loginId = aepm.response.loginId;
            Gluon.Instance.session = aepm.response.session;
            Gluon.Instance.playerInfo.playerId = aepm.response.playerInfo.playerId;
            Gluon.Instance.playerInfo.nickName = aepm.response.playerInfo.nickName;
            // The login type stored here matches the one set by authenticate and register, so
            // later reads of gluon_login_type return this value after an association.
            Gluon.Instance.loginType = LoginType.GAMECENTER;
            Gluon.Instance.gameCenterId = aepm.request.gameCenterId;

            PlayerPrefs.SetString("gluon_login_type", Gluon.Instance.loginType.ToString());
            PlayerPrefs.SetString("gluon_game_center_id", Gluon.Instance.gameCenterId);
            PlayerPrefs.SetString("gluon_player_id", Gluon.Instance.playerInfo.playerId);
            PlayerPrefs.SetString("gluon_login_id", Gluon.Instance.loginId);

            // Same session rule as the other handlers: an empty session deletes the stored key,
            // anything else overwrites it.
            if (string.IsNullOrEmpty(aepm.response.session))
            {
                if (PlayerPrefs.HasKey("session"))
                {
                    PlayerPrefs.DeleteKey("session");
                }
            }
            else
            {
                PlayerPrefs.SetString("session", aepm.response.session);
            }
            PlayerPrefs.Save();

            TriggerCallersLoginDelegate(true);
        }
        else
        {
            // Login Failed
            GluonClient.Instance.LogMessage("[GameCenterFlow] OnAssociated Failed!");
            GluonClient.Instance.LogMessage("[GameCenterFlow] Error Type: " + aepm.response.errorType + "\nDescription: " + aepm.response.description);
                        
            Gluon.Instance.loginError = aepm.response.errorType;
            Gluon.Instance.loginErrorDescription = "Associate GameCenterPlayer error: " + aepm.response.description;

            TriggerCallersLoginDelegate(false);
        }
    }

    /// <summary>
    /// Sends the current player and login ids with the given GameCenter id, and OnAssociated
    /// receives the reply.
    /// </summary>
    public void AssociateGameCenterToAdditionalPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate oEA)
    {
        onGameCenterLoginComplete = oEA;
        GluonClient.Instance.LogMessage("[GameCenterFlow] Callback set, now attempting to associate GameCenter...", LogLevel.LOG_LEVEL_DEBUG);
        GluonInternal.AssociateGameCenterToAdditionalPlayer(Gluon.Instance.playerInfo.playerId, Gluon.Instance.loginId, gameCenterId, Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAssociated, null);
    }

}
