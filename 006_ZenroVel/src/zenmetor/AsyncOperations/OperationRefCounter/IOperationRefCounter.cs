/*
 * Returns a handler operation for a caller-supplied callback that takes that operation.
 */
using System;

namespace Zenmetor.AsyncOperations.OperationRefCounter
{
	public interface IOperationRefCounter<TOperation> where TOperation : IAsyncOperation
	{
		TOperation GetHandler(Action<TOperation> userCallback);
	}
}
