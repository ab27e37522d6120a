/*
 * Async operation that also reports progress of a caller-chosen type.
 */
namespace Zenmetor.AsyncOperations
{
    public interface IAsyncAction<OperationProgress> : IAsyncOperation
    {
        OperationProgress progress { get; }
    }
}
