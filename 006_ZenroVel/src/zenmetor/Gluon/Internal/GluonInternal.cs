// Stands in for the Gluon client SDK's GluonInternal sign-in calls (a sign-in service not rebuilt
// here). Nothing is sent: each call answers, at the next Think, that it failed (NOT_CONNECTED,
// succeeded false), so the login flows take their failure paths.
using System;

namespace zenmetor.Gluon.Internal
{
	/// <summary>
	/// Every call builds a fresh message, marks it failed through GluonClient.NotConnected (status
	/// FAILURE, errorType NOT_CONNECTED, description GluonClient.NoService) and queues it with
	/// Answer; no call touches ChatService or the signed-in state of Gluon.
	/// </summary>
	public static class GluonInternal
	{
		public static void AuthenticateEmailPlayer(string loginId, string email, string password, string gameId, PlatformType platform, string store, Action<AuthenticateEmailPlayerMessage> callback, float? timeout)
		{
			AuthenticateEmailPlayerMessage message = new AuthenticateEmailPlayerMessage();
			// The request keeps the email it was asked with, so the callback can still read which
			// address failed; the response's zenmetorId, loginId, session and playerInfo stay
			// null.
			message.request.email = email;
			// The message is failed before it is queued, so at the next Think the callback sees
			// succeeded false; a null callback queues nothing, and the call then has no effect at
			// all.
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}

		public static void RegisterEmailPlayer(string loginId, string email, string password, string gameId, Action<RegisterEmailPlayerMessage> callback, float? timeout)
		{
			// Register and associate answer exactly as authenticate does, so none of these paths
			// creates a player, an id or a session.
			RegisterEmailPlayerMessage message = new RegisterEmailPlayerMessage();
			message.request.email = email;
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}

		public static void AssociateEmailToAdditionalPlayer(string loginId, string email, string password, string gameId, PlatformType platform, string store, Action<AssociateEmailToAdditionalPlayerMessage> callback, float? timeout)
		{
			AssociateEmailToAdditionalPlayerMessage message = new AssociateEmailToAdditionalPlayerMessage();
			message.request.email = email;
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}

		public static void AuthenticateFacebookPlayer(string loginId, string facebookAuth, string facebookId, string nickName, string gameId, PlatformType platform, string store, Action<AuthenticateFacebookPlayerMessage> callback, float? timeout = null)
		{
			// Facebook messages carry no request object, so the callback gets only the failed
			// response to read.
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(new AuthenticateFacebookPlayerMessage()));
		}

		public static void RegisterFacebookPlayer(string loginId, string facebookAuth, string facebookId, string nickName, string gameId, Action<RegisterFacebookPlayerMessage> callback, float? timeout = null)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(new RegisterFacebookPlayerMessage()));
		}

		public static void AssociateFacebookToAdditionalPlayer(string loginId, string facebookAuth, string facebookId, string nickName, string gameId, PlatformType platform, string store, Action<AssociateFacebookToAdditionalPlayerMessage> callback, float? timeout = null)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(new AssociateFacebookToAdditionalPlayerMessage()));
		}

		public static void AuthenticateGameCenterPlayer(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store, Action<AuthenticateGameCenterPlayerMessage> callback, float? timeout)
		{
			AuthenticateGameCenterPlayerMessage message = new AuthenticateGameCenterPlayerMessage();
			// As with the email calls, the Game Center id is copied into request, so the failed
			// answer still names it.
			message.request.gameCenterId = gameCenterId;
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}

		public static void RegisterGameCenterPlayer(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store, Action<RegisterGameCenterPlayerMessage> callback, float? timeout)
		{
			RegisterGameCenterPlayerMessage message = new RegisterGameCenterPlayerMessage();
			message.request.gameCenterId = gameCenterId;
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}

		public static void AssociateGameCenterToAdditionalPlayer(string playerId, string loginId, string gameCenterId, string gameId, PlatformType platform, string store, Action<AssociateGameCenterToAdditionalPlayerMessage> callback, float? timeout)
		{
			AssociateGameCenterToAdditionalPlayerMessage message = new AssociateGameCenterToAdditionalPlayerMessage();
			message.request.gameCenterId = gameCenterId;
			// Answers queue in call order, so when several sign-in calls are made before one
			// Think, their callbacks run in that same order.
			GluonClient.Instance.Answer(callback, GluonClient.NotConnected(message));
		}
	}
}
