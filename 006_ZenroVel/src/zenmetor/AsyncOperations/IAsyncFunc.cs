/*
 * Typed-result operations; the two-parameter form does not inherit the one-parameter form, so
 * neither substitutes for the other.
 */
namespace Zenmetor.AsyncOperations
{
    public interface IAsyncFunc<OperationResult> : IAsyncOperation
    {
        OperationResult result { get; }
    }

    public interface IAsyncFunc<OperationProgress, OperationResult> : IAsyncOperation
    {
        OperationProgress progress { get; }
        OperationResult result { get; }
    }
}
