/*
 * Starts coroutines from enumerators and stops them either by enumerator or by the returned handle
 * object.
 */
using System.Collections;

namespace Zenmetor.UnityAOps.Coroutines
{
	public interface ICoroutineStarter
    {
		object StartCoroutine(IEnumerator enumerator);
		void StopCoroutine(IEnumerator enumerator);
		void StopCoroutine(object enumerator);
    }
}
