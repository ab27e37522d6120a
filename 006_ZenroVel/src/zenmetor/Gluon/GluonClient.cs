// Stands in for the Gluon client SDK's GluonClient (a sign-in and chat service not rebuilt here):
// its log, its exception report, and the queue of answers that Think delivers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace zenmetor.Gluon
{
	public class GluonClient
	{
		internal const string NoService = "There is no sign-in service here; nothing was sent.";

		private static readonly GluonClient instance = new GluonClient();

		public static GluonClient Instance
		{
			get
			{
				return instance;
			}
		}

		public bool redBlackLoginComplete;

		/// <summary>
		/// The game's log delegate, set by InitGluon. Without one, messages are dropped.
		/// </summary>
		public Gluon.OnLogMessageDelegate onLogMessage;

		private readonly Queue<Action> answers = new Queue<Action>();

		public void LogMessage(string messageText, LogLevel logLevel = LogLevel.LOG_LEVEL_INFO, int systemId = 0)
		{
			if (onLogMessage != null)
			{
				onLogMessage(messageText, logLevel, systemId);
			}
		}

		/// <summary>
		/// Reports an exception thrown by a caller's callback as an error log line, frames included.
		/// </summary>
		public void OnException(Exception e, List<StackFrame> stackFrames)
		{
			StringBuilder text = new StringBuilder("[Gluon] Exception in callback: " + e.GetType().Name + ": " + e.Message);
			foreach (StackFrame frame in stackFrames)
			{
				text.Append("\n  ").Append(frame.ToString().TrimEnd());
			}
			LogMessage(text.ToString(), LogLevel.LOG_LEVEL_ERROR);
		}

		internal void Post(Action answer)
		{
			answers.Enqueue(answer);
		}

		/// <summary>
		/// Queues callback(message) for the next Think. A null callback is skipped.
		/// </summary>
		internal void Answer<T>(Action<T> callback, T message)
		{
			if (callback != null)
			{
				Post(delegate { callback(message); });
			}
		}

		/// <summary>
		/// Runs the answers queued before this call; those queued while they run wait for the next Think.
		/// </summary>
		public void Think()
		{
			for (int count = answers.Count; count > 0; count--)
			{
				answers.Dequeue()();
			}
		}

		internal static T NotLoggedIn<T>(T message) where T : GluonMessage
		{
			message.Fail(ErrorType.NOT_LOGGED_IN, "Not signed in to the chat service.");
			return message;
		}

		internal static T NotConnected<T>(T message) where T : GluonMessage
		{
			message.Fail(ErrorType.NOT_CONNECTED, NoService);
			return message;
		}
	}
}
