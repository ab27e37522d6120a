/*
 * Returns an operation handle and reports, through a callback, when that handler finishes.
 */
using System;

namespace Zenmetor.AsyncOperations.SharedOperationSlot
{
	public interface ISharedOperationSlot<TOperation>
	{
		TOperation GetHandler(Action<TOperation> onHandlerFinished);
	}
}
