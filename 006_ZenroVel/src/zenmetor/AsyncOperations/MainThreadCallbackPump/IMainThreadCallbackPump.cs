/*
 * Takes a callback to be run on the main thread.
 */
using System;

namespace Zenmetor.AsyncOperations.MainThreadCallbackPump
{
    public interface IMainThreadCallbackPump
    {
        void CallOnMainThread(Action callback);
    }
}
