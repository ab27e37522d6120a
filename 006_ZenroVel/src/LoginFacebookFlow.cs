/*
 * Signs the player in to Facebook, then runs one of three server requests (authenticate, register,
 * or associate to another player) and reports a single bool to the caller's delegate. Each public
 * entry point stores the delegate. If the wrapper's status is already COMPLETE, it goes straight
 * to GluonImpl.Instance.Connect. Otherwise it calls facebook.Login with OnFacebookLoggedIn, which
 * uses the registering and associating flags to choose the connect callback. Each connect callback
 * sends the matching GluonInternal request, and its response handler copies identity fields into
 * Gluon.Instance, writes them to PlayerPrefs and fires the delegate. The delegate and flags are
 * single fields, so a new call overwrites the state of one still in progress.
 */
using System.Diagnostics;
using System.Linq;
using zenmetor.Gluon;
using zenmetor.Gluon.Internal;
using UnityEngine;

public class LoginFacebookFlow
{
	/// <summary>
	/// Receives true only after a server response reports success; false covers a failed Facebook
	/// login, a failed connect, or a server error.
	/// </summary>
	public delegate void OnFacebookLoginCompleteDelegate(bool success);

	/// <summary>
	/// Every entry point overwrites this, so if a second flow starts before the first finishes,
	/// both results go to the newer delegate.
	/// </summary>
	public OnFacebookLoginCompleteDelegate onFacebookLoginComplete;

	public float? timeout;

	/// <summary>
	/// Set by RegisterFacebookPlayer and read by OnFacebookLoggedIn; it is tested before
	/// associating, so if both are true the register path wins.
	/// </summary>
	private bool registering;

	/// <summary>
	/// Read by OnFacebookLoggedIn only when registering is false, and cleared before the associate
	/// connect starts.
	/// </summary>
	private bool associating;

	/// <summary>
	/// Source of status, id, name and auth for every step; the auth value is passed to the server
	/// but masked as "&lt;hidden&gt;" in log text.
	/// </summary>
	private FacebookWrapper facebook;

	public LoginFacebookFlow()
	{
		// Only the reference is stored, so if Gluon.Instance.facebookWrapper is later replaced,
		// this instance keeps using the wrapper it captured here.
		facebook = Gluon.Instance.facebookWrapper;
	}

	public string GetFacebookName()
	{
		GluonClient.Instance.LogMessage("[FacebookFlow] Getting Facebook Name: " + facebook.name, LogLevel.LOG_LEVEL_DEBUG, 0);
		return facebook.name;
	}

	/// <summary>
	/// Calls Logout only when the wrapper's status is COMPLETE or NONE; for any other status it
	/// returns false and leaves the wrapper as it is.
	/// </summary>
	public bool FacebookLogout()
	{
		if (facebook.status == FacebookStatus.COMPLETE || facebook.status == FacebookStatus.NONE)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Logging out of Facebook", LogLevel.LOG_LEVEL_DEBUG, 0);
			facebook.Logout();
			return true;
		}
		GluonClient.Instance.LogMessage("[FacebookFlow] FacebookLogout failed! facebook.status NOT complete or an error occurred.", LogLevel.LOG_LEVEL_DEBUG, 0);
		return false;
	}

	/// <summary>
	/// Does nothing when no delegate is set. An exception from the caller's delegate is caught here
	/// and passed to GluonClient.Instance.OnException, so it does not unwind into the Facebook or
	/// network callback that reached this method.
	/// </summary>
	private void TriggerCallersFBLoginDelegate(bool success)
	{
		if (onFacebookLoginComplete == null)
		{
			return;
		}
		try
		{
			onFacebookLoginComplete(success);
		}
		catch (System.Exception exception)
		{
			// Skipping one frame leaves this method out, so the trace starts at whichever handler
			// called it.
			StackTrace stackTrace = new StackTrace(1, true);
			StackTrace exceptionTrace = new StackTrace(exception, true);
			System.Collections.Generic.List<StackFrame> list = exceptionTrace.GetFrames().ToList();
			// The exception's own frames come first, followed by the current call chain, so the
			// combined list runs from the throw site out through this method's callers.
			list.AddRange(stackTrace.GetFrames().ToList());
			GluonClient.Instance.OnException(exception, list);
		}
	}

	/// <summary>
	/// Resumes a flow after facebook.Login. On success it stores and persists the Facebook id and
	/// name, then connects with the register, associate or authenticate callback. On failure it
	/// reports false without setting loginError.
	/// </summary>
	public void OnFacebookLoggedIn(bool success)
	{
		GluonClient.Instance.LogMessage("[FacebookFlow] OnFacebookLoggedIn callback called! Success = " + success, LogLevel.LOG_LEVEL_DEBUG, 0);
		if (success)
		{
			Gluon.Instance.facebookId = facebook.id;
			Gluon.Instance.facebookName = facebook.name;
			GluonClient.Instance.LogMessage("[FacebookFlow] Connecting to Edge with FB\n[FacebookFlow] player name: " + Gluon.Instance.playerInfo.playerId + "\n[FacebookFlow] auth: " + "<hidden>" + "\n[FacebookFlow] id: " + Gluon.Instance.facebookId + "\n[FacebookFlow] name: " + Gluon.Instance.facebookName + "\n[FacebookFlow] gameid: " + Gluon.Instance.gameId, LogLevel.LOG_LEVEL_DEBUG, 0);
			// An empty Facebook id removes the saved zenmetor.ID and zenmetor.FBID.
			// LoginFacebookPlayer then cannot fall back to a saved login id and moves on to the
			// device identifier. zenmetor.FBNAME is left in place.
			if (string.IsNullOrEmpty(Gluon.Instance.facebookId))
			{
				if (PlayerPrefs.HasKey("zenmetor.ID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.ID");
				}
				if (PlayerPrefs.HasKey("zenmetor.FBID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.FBID");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.FBID", Gluon.Instance.facebookId);
				PlayerPrefs.SetString("zenmetor.FBNAME", Gluon.Instance.facebookName);
			}
			// Saving before Connect keeps the stored id and name on disk even if the connect or
			// server step later fails.
			PlayerPrefs.Save();
			if (registering)
			{
				// The flag is cleared before connecting, so a later plain LoginFacebookPlayer that
				// goes through Facebook login is not sent down the register path again.
				registering = false;
				GluonClient.Instance.LogMessage("[FacebookFlow] Registering Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
				GluonImpl.Instance.Connect(OnConnectRegisterFacebook);
			}
			else if (associating)
			{
				associating = false;
				GluonClient.Instance.LogMessage("[FacebookFlow] Associating Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
				GluonImpl.Instance.Connect(OnConnectAssociateFacebook);
			}
			else
			{
				GluonClient.Instance.LogMessage("[FacebookFlow] Authenticating Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
				GluonImpl.Instance.Connect(OnConnectAuthenticateFacebook);
			}
		}
		else
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] OnFacebookLoggedIn Failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
			TriggerCallersFBLoginDelegate(false);
		}
	}

	/// <summary>
	/// Handles the authenticate response. On success it copies the zenmetor id, login id, session,
	/// player id and nickname into Gluon.Instance, marks the login type as FACEBOOK and persists
	/// them. On failure it records the error and then, unlike OnRegistered and OnAssociated, wipes
	/// the in-memory identity, lastLoginType, redBlackLoginComplete and the four saved keys before
	/// reporting false.
	/// </summary>
	private void OnAuthenticated(AuthenticateFacebookPlayerMessage afpm)
	{
		GluonClient.Instance.LogMessage("[FacebookFlow] OnAuthenticated called!", LogLevel.LOG_LEVEL_INFO, 2);
		if (afpm.succeeded)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Authenticate Facebook Successful!", LogLevel.LOG_LEVEL_INFO, 2);
			Gluon.Instance.zenmetorId = afpm.response.zenmetorId;
			Gluon.Instance.loginId = afpm.response.loginId;
			Gluon.Instance.session = afpm.response.session;
			Gluon.Instance.playerInfo.playerId = afpm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName = afpm.response.playerInfo.nickName;
			Gluon.Instance.loginType = LoginType.FACEBOOK;
			// Stores the enum name in lower case: FACEBOOK becomes "facebook".
			PlayerPrefs.SetString("zenmetor.Platform", zenmetor.Gluon.Platform.FACEBOOK.ToString().ToLower());
			PlayerPrefs.SetString("zenmetor.Name", Gluon.Instance.playerInfo.playerId);
			PlayerPrefs.SetString("zenmetor.ID", Gluon.Instance.loginId);
			// An empty or null session removes any saved session key instead of storing an empty
			// string.
			if (string.IsNullOrEmpty(afpm.response.session))
			{
				if (PlayerPrefs.HasKey("zenmetor.Session"))
				{
					PlayerPrefs.DeleteKey("zenmetor.Session");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.Session", afpm.response.session);
			}
			PlayerPrefs.Save();
			TriggerCallersFBLoginDelegate(true);
			return;
		}
		// A banned device only adds an extra log line; it is stored and reported like any other
		// error.
		if (afpm.response.errorType == ErrorType.DEVICE_BANNED)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] OnAuthenticated Device Banned !", LogLevel.LOG_LEVEL_INFO, 2);
		}
		GluonClient.Instance.LogMessage("[FacebookFlow] OnAuthenticated Failed!", LogLevel.LOG_LEVEL_INFO, 2);
		GluonClient.Instance.LogMessage("[FacebookFlow] Error Type: " + afpm.response.errorType + "\nDescription: " + afpm.response.description, LogLevel.LOG_LEVEL_INFO, 2);
		Gluon.Instance.loginError = afpm.response.errorType;
		Gluon.Instance.loginErrorDescription = "AuthenticateFacebookPlayer error: " + afpm.response.description;
		GluonClient.Instance.LogMessage("[FacebookFlow] Resetting Instance variables and PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG, 0);
		// After this reset, with zenmetor.ID also deleted below, the next LoginFacebookPlayer
		// falls past the in-memory and saved ids to SystemInfo.deviceUniqueIdentifier.
		Gluon.Instance.zenmetorId = null;
		Gluon.Instance.loginId = null;
		Gluon.Instance.playerInfo.nickName = null;
		Gluon.Instance.playerInfo.playerId = null;
		Gluon.Instance.session = null;
		Gluon.Instance.lastLoginType = string.Empty;
		GluonClient.Instance.redBlackLoginComplete = false;
		if (PlayerPrefs.HasKey("zenmetor.Platform"))
		{
			PlayerPrefs.DeleteKey("zenmetor.Platform");
		}
		if (PlayerPrefs.HasKey("zenmetor.Name"))
		{
			PlayerPrefs.DeleteKey("zenmetor.Name");
		}
		if (PlayerPrefs.HasKey("zenmetor.ID"))
		{
			PlayerPrefs.DeleteKey("zenmetor.ID");
		}
		if (PlayerPrefs.HasKey("zenmetor.Session"))
		{
			PlayerPrefs.DeleteKey("zenmetor.Session");
		}
		PlayerPrefs.Save();
		TriggerCallersFBLoginDelegate(false);
	}

	/// <summary>
	/// On success it sends the login id, the Facebook auth token and id, a fixed string, the game
	/// id, platform and store. The reply arrives in OnAuthenticated.
	/// </summary>
	private void OnConnectAuthenticateFacebook(bool success)
	{
		if (success)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Connect success, now Authenticate FB player...", LogLevel.LOG_LEVEL_DEBUG, 0);
			GluonInternal.AuthenticateFacebookPlayer(Gluon.Instance.loginId, facebook.auth, facebook.id, "millardfilmore", Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAuthenticated);
			return;
		}
		GluonClient.Instance.LogMessage("[FacebookFlow] Connect failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
		// Keeps an error that was already recorded; SEND_ERROR is only set when nothing else was.
		// The same rule holds in the other two connect callbacks.
		if (Gluon.Instance.loginError == ErrorType.NO_ERROR)
		{
			Gluon.Instance.loginError = ErrorType.SEND_ERROR;
			Gluon.Instance.loginErrorDescription = "Connection failed prior to Facebook auth";
		}
		TriggerCallersFBLoginDelegate(false);
	}

	/// <summary>
	/// Resolves the login id in this order: in-memory value, then the saved zenmetor.ID, then the
	/// device's unique identifier. If all three are empty, it logs a warning and carries on.
	/// </summary>
	public void LoginFacebookPlayer(OnFacebookLoginCompleteDelegate oFA)
	{
		// Resets the register flag so a register request that never completed does not redirect
		// this login.
		registering = false;
		onFacebookLoginComplete = oFA;
		GluonClient.Instance.LogMessage("[FacebookFlow] Callbacks set, now attempting to login to Facebook...", LogLevel.LOG_LEVEL_DEBUG, 0);
		// Example: if loginId is null and zenmetor.ID is absent, GetString returns an empty
		// string, so the next check replaces it with the device identifier.
		if (string.IsNullOrEmpty(Gluon.Instance.loginId))
		{
			Gluon.Instance.loginId = PlayerPrefs.GetString("zenmetor.ID");
		}
		if (string.IsNullOrEmpty(Gluon.Instance.loginId))
		{
			Gluon.Instance.loginId = SystemInfo.deviceUniqueIdentifier;
		}
		if (string.IsNullOrEmpty(Gluon.Instance.loginId))
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Somehow we were unable to set the device id", LogLevel.LOG_LEVEL_WARN, 0);
		}
		// With an existing Facebook session, no login UI is shown. This branch repeats
		// OnFacebookLoggedIn's success steps and always connects with the authenticate callback,
		// whatever the flags hold.
		if (facebook.status == FacebookStatus.COMPLETE)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Already Logged In! Moving on to authenticating...", LogLevel.LOG_LEVEL_DEBUG, 0);
			Gluon.Instance.facebookId = facebook.id;
			Gluon.Instance.facebookName = facebook.name;
			GluonClient.Instance.LogMessage("[FacebookFlow] Connecting to Edge with FB\n[FacebookFlow] player name: " + Gluon.Instance.playerInfo.playerId + "\n[FacebookFlow] auth: " + "<hidden>" + "\n[FacebookFlow] id: " + Gluon.Instance.facebookId + "\n[FacebookFlow] name: " + Gluon.Instance.facebookName + "\n[FacebookFlow] gameid: " + Gluon.Instance.gameId, LogLevel.LOG_LEVEL_DEBUG, 0);
			if (string.IsNullOrEmpty(Gluon.Instance.facebookId))
			{
				if (PlayerPrefs.HasKey("zenmetor.ID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.ID");
				}
				if (PlayerPrefs.HasKey("zenmetor.FBID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.FBID");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.FBID", Gluon.Instance.facebookId);
				PlayerPrefs.SetString("zenmetor.FBNAME", Gluon.Instance.facebookName);
			}
			PlayerPrefs.Save();
			GluonClient.Instance.LogMessage("[FacebookFlow] Authenticating with Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
			GluonImpl.Instance.Connect(OnConnectAuthenticateFacebook);
		}
		else if (facebook != null)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Calling facebook.Login() using OnFacebookLoggedIn callback.", LogLevel.LOG_LEVEL_DEBUG, 0);
			facebook.Login(OnFacebookLoggedIn);
		}
	}

	/// <summary>
	/// Handles the register response. Success persists the same identity fields and keys as
	/// OnAuthenticated. Failure only records loginError and a prefixed description, leaving the
	/// in-memory identity and saved keys as they were.
	/// </summary>
	private void OnRegistered(RegisterFacebookPlayerMessage rfpm)
	{
		GluonClient.Instance.LogMessage("[FacebookFlow] OnRegistered called!", LogLevel.LOG_LEVEL_DEBUG, 2);
		if (rfpm.succeeded)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Register Facebook Successful!", LogLevel.LOG_LEVEL_DEBUG, 2);
			Gluon.Instance.zenmetorId = rfpm.response.zenmetorId;
			Gluon.Instance.loginId = rfpm.response.loginId;
			Gluon.Instance.session = rfpm.response.session;
			Gluon.Instance.playerInfo.playerId = rfpm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName = rfpm.response.playerInfo.nickName;
			Gluon.Instance.loginType = LoginType.FACEBOOK;
			PlayerPrefs.SetString("zenmetor.Platform", zenmetor.Gluon.Platform.FACEBOOK.ToString().ToLower());
			PlayerPrefs.SetString("zenmetor.Name", Gluon.Instance.playerInfo.playerId);
			PlayerPrefs.SetString("zenmetor.ID", Gluon.Instance.loginId);
			if (string.IsNullOrEmpty(rfpm.response.session))
			{
				if (PlayerPrefs.HasKey("zenmetor.Session"))
				{
					PlayerPrefs.DeleteKey("zenmetor.Session");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.Session", rfpm.response.session);
			}
			PlayerPrefs.Save();
			TriggerCallersFBLoginDelegate(true);
		}
		else
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] OnRegistered Failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
			GluonClient.Instance.LogMessage("[FacebookFlow] Error Type: " + rfpm.response.errorType + "\nDescription: " + rfpm.response.description, LogLevel.LOG_LEVEL_DEBUG, 0);
			Gluon.Instance.loginError = rfpm.response.errorType;
			Gluon.Instance.loginErrorDescription = "RegisterFacebookPlayer error: " + rfpm.response.description;
			TriggerCallersFBLoginDelegate(false);
		}
	}

	/// <summary>
	/// On success it sends the register request with the login id, the Facebook auth token and id,
	/// the fixed string and the game id. Unlike the other two requests, it passes no platform or
	/// store.
	/// </summary>
	private void OnConnectRegisterFacebook(bool success)
	{
		if (success)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Connect success, now Register FB player...", LogLevel.LOG_LEVEL_DEBUG, 0);
			GluonInternal.RegisterFacebookPlayer(Gluon.Instance.loginId, facebook.auth, facebook.id, "millardfilmore", Gluon.Instance.gameId, OnRegistered);
			return;
		}
		GluonClient.Instance.LogMessage("[FacebookFlow] Connect failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
		if (Gluon.Instance.loginError == ErrorType.NO_ERROR)
		{
			Gluon.Instance.loginError = ErrorType.SEND_ERROR;
			Gluon.Instance.loginErrorDescription = "Connection failed prior to Facebook auth";
		}
		TriggerCallersFBLoginDelegate(false);
	}

	/// <summary>
	/// Uses Gluon.Instance.loginId exactly as it is. Unlike LoginFacebookPlayer, it does not fall
	/// back to the saved zenmetor.ID or the device identifier.
	/// </summary>
	public void RegisterFacebookPlayer(OnFacebookLoginCompleteDelegate oFA)
	{
		// Set before the status check, so the flag only has effect on the Facebook login branch,
		// where OnFacebookLoggedIn reads it.
		registering = true;
		onFacebookLoginComplete = oFA;
		GluonClient.Instance.LogMessage("[FacebookFlow] Callbacks set, now attempting to login to Facebook...", LogLevel.LOG_LEVEL_DEBUG, 0);
		// If Facebook is already signed in, the registering flag is cleared here, since no
		// OnFacebookLoggedIn will read it.
		if (facebook.status == FacebookStatus.COMPLETE)
		{
			registering = false;
			Gluon.Instance.facebookId = facebook.id;
			Gluon.Instance.facebookName = facebook.name;
			GluonClient.Instance.LogMessage("[FacebookFlow] Already signed in to Facebook, ready to auth with:\n[FacebookFlow] player name: " + Gluon.Instance.playerInfo.playerId + "\n[FacebookFlow] auth: " + "<hidden>" + "\n[FacebookFlow] id: " + Gluon.Instance.facebookId + "\n[FacebookFlow] name: " + Gluon.Instance.facebookName + "\n[FacebookFlow] gameid: " + Gluon.Instance.gameId, LogLevel.LOG_LEVEL_DEBUG, 0);
			if (string.IsNullOrEmpty(Gluon.Instance.facebookId))
			{
				if (PlayerPrefs.HasKey("zenmetor.ID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.ID");
				}
				if (PlayerPrefs.HasKey("zenmetor.FBID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.FBID");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.FBID", Gluon.Instance.facebookId);
				PlayerPrefs.SetString("zenmetor.FBNAME", Gluon.Instance.facebookName);
			}
			PlayerPrefs.Save();
			GluonClient.Instance.LogMessage("[FacebookFlow] Registering with Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
			GluonImpl.Instance.Connect(OnConnectRegisterFacebook);
		}
		else if (facebook != null)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Calling facebook.Login() using OnFacebookLoggedIn callback.", LogLevel.LOG_LEVEL_DEBUG, 0);
			// The register path is chosen later in OnFacebookLoggedIn, because registering is
			// still true at this point.
			facebook.Login(OnFacebookLoggedIn);
		}
	}

	/// <summary>
	/// Handles the associate response in the same way as OnRegistered; only the error-description
	/// prefix differs. On failure no saved identity is removed.
	/// </summary>
	private void OnAssociated(AssociateFacebookToAdditionalPlayerMessage afpm)
	{
		GluonClient.Instance.LogMessage("[FacebookFlow] OnAssociated called!", LogLevel.LOG_LEVEL_DEBUG, 2);
		if (afpm.succeeded)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Associate Facebook Successful!", LogLevel.LOG_LEVEL_DEBUG, 2);
			Gluon.Instance.zenmetorId = afpm.response.zenmetorId;
			Gluon.Instance.loginId = afpm.response.loginId;
			Gluon.Instance.session = afpm.response.session;
			Gluon.Instance.playerInfo.playerId = afpm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName = afpm.response.playerInfo.nickName;
			Gluon.Instance.loginType = LoginType.FACEBOOK;
			PlayerPrefs.SetString("zenmetor.Platform", zenmetor.Gluon.Platform.FACEBOOK.ToString().ToLower());
			PlayerPrefs.SetString("zenmetor.Name", Gluon.Instance.playerInfo.playerId);
			PlayerPrefs.SetString("zenmetor.ID", Gluon.Instance.loginId);
			if (string.IsNullOrEmpty(afpm.response.session))
			{
				if (PlayerPrefs.HasKey("zenmetor.Session"))
				{
					PlayerPrefs.DeleteKey("zenmetor.Session");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.Session", afpm.response.session);
			}
			PlayerPrefs.Save();
			TriggerCallersFBLoginDelegate(true);
		}
		else
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] OnAssociated Failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
			GluonClient.Instance.LogMessage("[FacebookFlow] Error Type: " + afpm.response.errorType + "\nDescription: " + afpm.response.description, LogLevel.LOG_LEVEL_DEBUG, 0);
			Gluon.Instance.loginError = afpm.response.errorType;
			Gluon.Instance.loginErrorDescription = "AssociateFacebookToAdditionalPlayer error: " + afpm.response.description;
			TriggerCallersFBLoginDelegate(false);
		}
	}

	/// <summary>
	/// Sends the same arguments as the authenticate request (login id, auth token, Facebook id,
	/// fixed string, game id, platform, store), with OnAssociated as the reply handler.
	/// </summary>
	private void OnConnectAssociateFacebook(bool success)
	{
		if (success)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Connect success, now Associate FB player...", LogLevel.LOG_LEVEL_DEBUG, 0);
			GluonInternal.AssociateFacebookToAdditionalPlayer(Gluon.Instance.loginId, facebook.auth, facebook.id, "millardfilmore", Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAssociated);
			return;
		}
		GluonClient.Instance.LogMessage("[FacebookFlow] Connect failed!", LogLevel.LOG_LEVEL_DEBUG, 0);
		if (Gluon.Instance.loginError == ErrorType.NO_ERROR)
		{
			Gluon.Instance.loginError = ErrorType.SEND_ERROR;
			Gluon.Instance.loginErrorDescription = "Connection failed prior to Facebook auth";
		}
		TriggerCallersFBLoginDelegate(false);
	}

	/// <summary>
	/// Like RegisterFacebookPlayer, this uses the current in-memory login id. If Facebook is
	/// already signed in, associating is cleared here, since no OnFacebookLoggedIn will read it.
	/// </summary>
	public void AssociateFacebookToAdditionalPlayer(OnFacebookLoginCompleteDelegate oFA)
	{
		// Unlike registering, this flag stays true through the persistence steps below, and the
		// Facebook-login branch leaves it for OnFacebookLoggedIn to clear.
		associating = true;
		onFacebookLoginComplete = oFA;
		GluonClient.Instance.LogMessage("[FacebookFlow] Callbacks set, now attempting to login to Facebook...", LogLevel.LOG_LEVEL_DEBUG, 0);
		if (facebook.status == FacebookStatus.COMPLETE)
		{
			Gluon.Instance.facebookId = facebook.id;
			Gluon.Instance.facebookName = facebook.name;
			GluonClient.Instance.LogMessage("[FacebookFlow] Already signed in to Facebook, ready to auth with:\n[FacebookFlow] player name: " + Gluon.Instance.playerInfo.playerId + "\n[FacebookFlow] auth: " + "<hidden>" + "\n[FacebookFlow] id: " + Gluon.Instance.facebookId + "\n[FacebookFlow] name: " + Gluon.Instance.facebookName + "\n[FacebookFlow] gameid: " + Gluon.Instance.gameId, LogLevel.LOG_LEVEL_DEBUG, 0);
			if (string.IsNullOrEmpty(Gluon.Instance.facebookId))
			{
				if (PlayerPrefs.HasKey("zenmetor.ID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.ID");
				}
				if (PlayerPrefs.HasKey("zenmetor.FBID"))
				{
					PlayerPrefs.DeleteKey("zenmetor.FBID");
				}
			}
			else
			{
				PlayerPrefs.SetString("zenmetor.FBID", Gluon.Instance.facebookId);
				PlayerPrefs.SetString("zenmetor.FBNAME", Gluon.Instance.facebookName);
			}
			PlayerPrefs.Save();
			associating = false;
			GluonClient.Instance.LogMessage("[FacebookFlow] Associating with Facebook credentials.", LogLevel.LOG_LEVEL_DEBUG, 2);
			GluonImpl.Instance.Connect(OnConnectAssociateFacebook);
		}
		else if (facebook != null)
		{
			GluonClient.Instance.LogMessage("[FacebookFlow] Calling facebook.Login() using OnFacebookLoggedIn callback.", LogLevel.LOG_LEVEL_DEBUG, 0);
			// Because registering is tested first in OnFacebookLoggedIn, this reaches the
			// associate path only if no register flag is still set.
			facebook.Login(OnFacebookLoggedIn);
		}
	}
}
