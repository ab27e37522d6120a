/*
 * Runs three email account operations (login, register, associate) through GluonInternal and
 * reports each outcome through one caller-supplied delegate. Each public method first stores the
 * caller's delegate in the shared onEmailLoginComplete field, then sends an async request with a
 * matching private handler. On success, a handler copies the identity from the response into
 * Gluon.Instance, writes PlayerPrefs, calls Save, and fires the delegate with true. On failure, it
 * records loginError and its description and fires false. Because the delegate is a single field,
 * starting a second operation before the first answers sends both results to the newer callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using zenmetor.Gluon;
using UnityEngine;

/// <summary>
///  Persistence order of importance: 
/// 
///		email and email flow
/// </summary>

public class LoginEmailFlow
{		
	// EMAIL CALLBACKS	
	public delegate void OnEmailLoginCompleteDelegate(bool success);
	
	// this will be set by the caller to notifiy the callers caller that we have completed
	public OnEmailLoginCompleteDelegate onEmailLoginComplete = null;
	
	public float? timeout = null;
		
	// common
	private void TriggerCallersLoginDelegate(bool success)
	{
		// trigger the emailcompletedelegate
		if(onEmailLoginComplete != null)
		{
			// The caller's callback runs inside the network handler, so any exception it throws is
			// caught here. It is reported through GluonClient instead of escaping into the
			// handler.
			try
			{
				onEmailLoginComplete(success);
			}
			catch (Exception e)
			{
				// The exception's own frames come first, followed by this method's callers
				// (skipping one frame drops TriggerCallersLoginDelegate itself). The report
				// therefore shows where the callback failed and the path that led to it.
				var trace = new System.Diagnostics.StackTrace(1, true);					
				var exceptionTrace = new System.Diagnostics.StackTrace(e, true);
				var frames = exceptionTrace.GetFrames().ToList();
				frames.AddRange(trace.GetFrames().ToList());
				GluonClient.Instance.OnException(e, frames);
			}
		}
	}
	
    // Email
	// AUTHENTICATE EMAIL (LOGIN)
	private void OnAuthenticated(AuthenticateEmailPlayerMessage aepm)
	{
		GluonClient.Instance.LogMessage("[EmailFlow] OnAuthenticated called!", LogLevel.LOG_LEVEL_INFO);
		if (aepm.succeeded)
		{			        
			// The password comes from GluonImpl.Instance.rawPassword, not from the request, while
			// the email comes from aepm.request. Encoding.ASCII turns any non-ASCII character into
			// '?', so "é" is sent to EncryptAES as 0x3F.
			string emailPassStr = aepm.request.email + ":" + GluonImpl.Instance.rawPassword; 
			byte[] emailPassBytes = Encoding.ASCII.GetBytes(emailPassStr);
			string cryptedEmailPass = Encryption.EncryptAES(emailPassBytes);
			
			GluonClient.Instance.LogMessage("[EmailFlow] Authenticate Email Successful!", LogLevel.LOG_LEVEL_INFO);
			// The identity fields are taken from the server response, and loginId may differ from
			// the one sent. The email address is taken from the request.
			Gluon.Instance.zenmetorId 					= aepm.response.zenmetorId;
			Gluon.Instance.loginId 					= aepm.response.loginId;
			Gluon.Instance.session 					= aepm.response.session;
			Gluon.Instance.playerInfo.playerId 		= aepm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName 		= aepm.response.playerInfo.nickName;
			Gluon.Instance.loginType	 			= LoginType.EMAIL;			
			Gluon.Instance.emailAddress 			= aepm.request.email;
			
			
			// The values are written to PlayerPrefs in this fixed order before Save at the end
			// commits them.
			PlayerPrefs.SetString("DEVTEST", 				"DEVTEST");
			PlayerPrefs.SetString("DEVTEST", 				cryptedEmailPass);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.emailAddress);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.playerInfo.playerId);	
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.loginId);
			// An empty or null session removes the stored key instead of storing an empty string,
			// so a later read falls back to its default.
			if(string.IsNullOrEmpty(aepm.response.session))
			{
				if(PlayerPrefs.HasKey("DEVTEST"))
				{
					PlayerPrefs.DeleteKey("DEVTEST");
				}		
			}
			else
			{
				PlayerPrefs.SetString("DEVTEST", aepm.response.session);
			}
			// Save runs before the callback, so the caller already sees the persisted state when
			// it is notified.
			PlayerPrefs.Save();
			
			TriggerCallersLoginDelegate(true);
			
		}
		else
		{
			// A banned device only adds an extra log line and otherwise takes the same failure
			// path.
			if(aepm.response.errorType == ErrorType.DEVICE_BANNED){
				GluonClient.Instance.LogMessage("[EmailFlow] OnAuthenticated Device Banned !", LogLevel.LOG_LEVEL_INFO);
			}
			GluonClient.Instance.LogMessage("[EmailFlow] OnAuthenticated Failed!", LogLevel.LOG_LEVEL_INFO);
			GluonClient.Instance.LogMessage("[EmailFlow] Error Type: " + aepm.response.errorType + "\nDescription: "+ aepm.response.description, LogLevel.LOG_LEVEL_INFO);
			Gluon.Instance.loginError = aepm.response.errorType;
			Gluon.Instance.loginErrorDescription = "AuthenticateEmailPlayer error: " + aepm.response.description;
			GluonClient.Instance.LogMessage("[EmailFlow] Resetting Instance variables and PlayerPrefs", LogLevel.LOG_LEVEL_DEBUG);
			// A failed login clears every identity field and marks the redBlack login incomplete,
			// so no partial session from an earlier login survives.
			Gluon.Instance.zenmetorId = null;
			Gluon.Instance.loginId = null;
			Gluon.Instance.playerInfo.nickName = null;
			Gluon.Instance.playerInfo.playerId = null;
			Gluon.Instance.session = null;
			Gluon.Instance.lastLoginType = string.Empty;
			GluonClient.Instance.redBlackLoginComplete = false;
			if(PlayerPrefs.HasKey("DEVTEST")){
				PlayerPrefs.DeleteKey("DEVTEST");
			}		
			if(PlayerPrefs.HasKey("DEVTEST")){
				PlayerPrefs.DeleteKey("DEVTEST");
			}	
			if(PlayerPrefs.HasKey("DEVTEST")){
				PlayerPrefs.DeleteKey("DEVTEST");
			}		
			if(PlayerPrefs.HasKey("DEVTEST")){
				PlayerPrefs.DeleteKey("DEVTEST");
			}	
			PlayerPrefs.Save();
			
			// The delegate fires only after the reset and Save, so the caller sees the cleared
			// state.
			TriggerCallersLoginDelegate(false);
		}		
	}
	
	
	
	// redblack login puts the email and password prekeys onto disk
	// after we call this and get a response in onAuthenticated we set those
	// pref keys again for the gluon flow.
	public void LoginEmailPlayer(string email, string password, OnEmailLoginCompleteDelegate oEA)
	{
		// set the callers delegate
		onEmailLoginComplete = oEA;
		
		GluonClient.Instance.LogMessage("[EmailFlow] Callback set, now attempting to login with email...", LogLevel.LOG_LEVEL_DEBUG);
		
		// loginId is resolved in order: the in-memory value, then the stored pref, then
		// SystemInfo.deviceUniqueIdentifier. A later step runs only when the earlier ones gave
		// null or empty.
		if (string.IsNullOrEmpty(Gluon.Instance.loginId)) {
			Gluon.Instance.loginId = PlayerPrefs.GetString("DEVTEST", string.Empty);		    							
		}

		if(string.IsNullOrEmpty(Gluon.Instance.loginId))
		{
			Gluon.Instance.loginId = SystemInfo.deviceUniqueIdentifier;
		}	
		// This only logs a warning. The request below is still sent with the empty loginId.
		if (string.IsNullOrEmpty(Gluon.Instance.loginId)){
			GluonClient.Instance.LogMessage("[EmailFlow] Somehow we were unable to set the device id", LogLevel.LOG_LEVEL_WARN);
		}					
		// OnAuthenticated receives the reply and finishes the flow by firing the stored delegate.
		zenmetor.Gluon.Internal.GluonInternal.AuthenticateEmailPlayer(Gluon.Instance.loginId, email, password, Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAuthenticated, null);		
	}
	
	//Register
	private void OnRegistered(RegisterEmailPlayerMessage repm)
	{
		GluonClient.Instance.LogMessage("[EmailFlow] OnRegistered called!", LogLevel.LOG_LEVEL_INFO);
		
		if (repm.succeeded)
		{
			// The success path mirrors OnAuthenticated: it encrypts email and raw password, copies
			// the response identity, writes the same prefs, saves, and then notifies.
			string emailPassStr = repm.request.email + ":" + GluonImpl.Instance.rawPassword; 			
			byte[] emailPassBytes = Encoding.ASCII.GetBytes(emailPassStr);
			string cryptedEmailPass = Encryption.EncryptAES(emailPassBytes);
			
			
			GluonClient.Instance.LogMessage("[EmailFlow] Register Email Successful!", LogLevel.LOG_LEVEL_INFO);
			Gluon.Instance.zenmetorId 					= repm.response.zenmetorId;
			Gluon.Instance.loginId 					= repm.response.loginId;
			Gluon.Instance.session 					= repm.response.session;
			Gluon.Instance.playerInfo.playerId 		= repm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName 		= repm.response.playerInfo.nickName;
			Gluon.Instance.loginType	 			= LoginType.EMAIL;			
			Gluon.Instance.emailAddress 			= repm.request.email;
			
			PlayerPrefs.SetString("DEVTEST", 				"DEVTEST");
			PlayerPrefs.SetString("DEVTEST", 				cryptedEmailPass);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.emailAddress);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.playerInfo.playerId);	
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.loginId);
			// As in login, an empty session deletes the stored key rather than writing an empty
			// value.
			if(string.IsNullOrEmpty(repm.response.session))
			{
				if(PlayerPrefs.HasKey("DEVTEST"))
				{
					PlayerPrefs.DeleteKey("DEVTEST");
				}		
			}
			else
			{
				PlayerPrefs.SetString("DEVTEST", repm.response.session);
			}
			PlayerPrefs.Save();
			
			
			TriggerCallersLoginDelegate(true);
			
		}
		else 
		{
			GluonClient.Instance.LogMessage("[EmailFlow] OnRegistered Failed!", LogLevel.LOG_LEVEL_INFO);
			GluonClient.Instance.LogMessage("[EmailFlow] Error Type: " + repm.response.errorType + "\nDescription: "+ repm.response.description, LogLevel.LOG_LEVEL_INFO);
			Gluon.Instance.loginError = repm.response.errorType;
			// Unlike a failed login, a failed registration leaves the existing identity fields and
			// PlayerPrefs untouched.
			Gluon.Instance.loginErrorDescription = "RegisterEmailPlayer error: " + repm.response.description;
			// WE don't care about the LOGIN ID here at all currently
			
			TriggerCallersLoginDelegate(false);
		}		
	}
	
 	public void RegisterEmailPlayer(string email, string password, OnEmailLoginCompleteDelegate oEA)
	{
		// set the callers delegate
		onEmailLoginComplete = oEA;
		
		GluonClient.Instance.LogMessage("[EmailFlow] Callback set, now attempting to register email...", LogLevel.LOG_LEVEL_DEBUG);

		// Registration sends Gluon.Instance.loginId as it stands, with no stored-pref or device-id
		// fallback, and passes no platform or store.
		zenmetor.Gluon.Internal.GluonInternal.RegisterEmailPlayer(Gluon.Instance.loginId, email, password, Gluon.Instance.gameId, OnRegistered, null);
		

	}
	
	
	// Associate
	private void OnAssociated(AssociateEmailToAdditionalPlayerMessage aepm)
	{
		GluonClient.Instance.LogMessage("[EmailFlow] OnAssociated called!", LogLevel.LOG_LEVEL_INFO);
		
		if (aepm.succeeded)
		{
			// Association success follows the same steps as login and registration: it encrypts
			// the credentials, adopts the response identity, persists, saves, and fires true.
			string emailPassStr = aepm.request.email + ":" + GluonImpl.Instance.rawPassword; 			
			byte[] emailPassBytes = Encoding.ASCII.GetBytes(emailPassStr);
			string cryptedEmailPass = Encryption.EncryptAES(emailPassBytes);
			
			
			GluonClient.Instance.LogMessage("[EmailFlow] Associate Email Successful!", LogLevel.LOG_LEVEL_INFO);
			Gluon.Instance.zenmetorId 					= aepm.response.zenmetorId;
			Gluon.Instance.loginId 					= aepm.response.loginId;
			Gluon.Instance.session 					= aepm.response.session;
			Gluon.Instance.playerInfo.playerId 		= aepm.response.playerInfo.playerId;
			Gluon.Instance.playerInfo.nickName 		= aepm.response.playerInfo.nickName;
			Gluon.Instance.loginType	 			= LoginType.EMAIL;			
			Gluon.Instance.emailAddress 			= aepm.request.email;
			
			PlayerPrefs.SetString("DEVTEST", 				"DEVTEST");
			PlayerPrefs.SetString("DEVTEST", 				cryptedEmailPass);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.emailAddress);		
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.playerInfo.playerId);	
			PlayerPrefs.SetString("DEVTEST", 				Gluon.Instance.loginId);
			// An empty session removes the stored key and a non-empty one is written, so the pref
			// always matches the latest response.
			if(string.IsNullOrEmpty(aepm.response.session))
			{
				if(PlayerPrefs.HasKey("DEVTEST"))
				{
					PlayerPrefs.DeleteKey("DEVTEST");
				}		
			}
			else
			{
				PlayerPrefs.SetString("DEVTEST", aepm.response.session);
			}
			PlayerPrefs.Save();
			
			TriggerCallersLoginDelegate(true);
			
		}
		else 
		{
			GluonClient.Instance.LogMessage("[EmailFlow] OnAssociated Failed!", LogLevel.LOG_LEVEL_INFO);
			GluonClient.Instance.LogMessage("[EmailFlow] Error Type: " + aepm.response.errorType + "\nDescription: "+ aepm.response.description, LogLevel.LOG_LEVEL_INFO);
			Gluon.Instance.loginError = aepm.response.errorType;
			Gluon.Instance.loginErrorDescription = "RegisterEmailPlayer error: " + aepm.response.description;
			
			// A failed association, like a failed registration, keeps the current identity and
			// prefs and only records the error before notifying.
			TriggerCallersLoginDelegate(false);
		}		
	}
	
 	public void AssociateEmailToAdditionalPlayer(string email, string password, OnEmailLoginCompleteDelegate oEA)
	{
		// set the callers delegate
		onEmailLoginComplete = oEA;
		
		GluonClient.Instance.LogMessage("[EmailFlow] Callback set, now attempting to associate email...", LogLevel.LOG_LEVEL_DEBUG);
				
		// Unlike registration, this request passes platform and store along with the current
		// loginId. OnAssociated handles the reply.
		zenmetor.Gluon.Internal.GluonInternal.AssociateEmailToAdditionalPlayer(Gluon.Instance.loginId, email, password, Gluon.Instance.gameId, Gluon.Instance.platform, Gluon.Instance.store, OnAssociated, null);
	}
}
