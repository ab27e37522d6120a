/*
 * Builds a handler for an operation from cancel and finish callbacks; out makes it covariant in
 * handler type.
 */
using System;

namespace Zenmetor.AsyncOperations.OperationRefCounter
{
    public delegate TOperationHandler IOperationHandlerFactory<TOperation, out TOperationHandler>(TOperation handledOperation,
        IOperationHandlerCancelledCallback onHandlerCanceled, Action<TOperation> onFinishCallback);
}
