/*
 * Declares two factory delegates. One builds a delayed operation that is itself an operation of
 * the given class type and receives a finish callback. The other builds a ref counter from a
 * finished callback and a cancel-invoked callback.
 */
using System;

using Zenmetor.AsyncOperations.ProxyOperations;
using Zenmetor.AsyncOperations.OperationRefCounter;

namespace Zenmetor.AsyncOperations.SharedOperationSlot
{
	public delegate TDelayedOperation DelayedOperationFactory<TOperation, TDelayedOperation>(Action<TOperation> onFinishedCallback)
		where TOperation : class, IAsyncOperation
		where TDelayedOperation : IDelayedOperation<TOperation>, TOperation;
	
	public delegate IOperationRefCounter<TOperation> OperationRefCounterFactory<TOperation>(Action<TOperation> operationFinishedCallback, Action<TOperation> operationCancelInvokedCallback)
		where TOperation : IAsyncOperation;
}
