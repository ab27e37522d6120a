/*
 * Accepts a callback that is to be run on the main thread.
 */
using System;

namespace Zenmetor.UnityAOps.MainThreadCallbackPump
{
	public interface IMainThreadCallbackPump
	{
		void CallOnMainThread(Action callback);
	}
}
