/*
 * Abstracts coroutine start and stop; both take the enumerator, and start returns an untyped
 * handle.
 */
using System.Collections;

namespace Zenmetor.AsyncOperations.Coroutines
{
    public interface ICoroutineStarter
    {
        object StartCoroutine(IEnumerator enumerator);
        void StopCoroutine(IEnumerator enumerator);
    }
}
