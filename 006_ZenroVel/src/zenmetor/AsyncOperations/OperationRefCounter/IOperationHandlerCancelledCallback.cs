/*
 * Delegate told which handler was cancelled, receiving that handler itself.
 */
namespace Zenmetor.AsyncOperations.OperationRefCounter
{
    public delegate void IOperationHandlerCancelledCallback(IOperationHandler handler);
}
