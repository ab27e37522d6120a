// Stands in for the Gluon client SDK's GluonImpl, the Gluon that DefaultGluonFactory hands out (a
// sign-in and chat service not rebuilt here). Connect, which only the Facebook sign-in uses, never
// reaches a server: it answers false.
using System;

namespace zenmetor.Gluon
{
	public sealed class GluonImpl : Gluon
	{
		private static readonly GluonImpl instance = new GluonImpl();

		public static GluonImpl Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// The password of the email sign-in in flight. No sign-in is sent here, so it stays null.
		/// </summary>
		public string rawPassword;

		/// <summary>
		/// Answers false at the next Think: there is no server to connect to.
		/// </summary>
		public void Connect(Action<bool> onConnected)
		{
			GluonClient.Instance.LogMessage("[Gluon] Connect: " + GluonClient.NoService, LogLevel.LOG_LEVEL_INFO);
			GluonClient.Instance.Answer(onConnected, false);
		}
	}
}
