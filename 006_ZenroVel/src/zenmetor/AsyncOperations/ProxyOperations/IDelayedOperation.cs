/*
 * Starts a deferred operation by using the operation factory it is given.
 */
namespace Zenmetor.AsyncOperations.ProxyOperations
{
	public interface IDelayedOperation<TOperation> where TOperation : IAsyncOperation
	{
		void StartOperation(OperationFactory<TOperation> factory);
	}
}
