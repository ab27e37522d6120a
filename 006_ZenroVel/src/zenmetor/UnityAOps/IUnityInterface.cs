/*
 * Adds events for update, late update, fixed update, focus change and pause change to coroutine
 * starting.
 */
using System;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.UnityAOps
{
    public interface IUnityInterface : ICoroutineStarter
    {
		event Action update;
		event Action lateUpdate;
		event Action fixedUpdate;
		event Action<bool> applicationFocus;
		event Action<bool> applicationPause;
    }
}
