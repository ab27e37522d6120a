/*
 * Handle whose FinishOperation call marks its operation as done.
 */
namespace Zenmetor.AsyncOperations.OperationRefCounter
{
    public interface IOperationHandler
    {
        void FinishOperation();
    }
}
