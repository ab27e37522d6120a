/*
 * Factory delegate building an operation from its finish callback, plus the base cancellable,
 * enumerable operation interface.
 */
using System;
using System.Collections;

namespace Zenmetor.AsyncOperations
{
    public delegate TOperation OperationFactory<TOperation>(Action<TOperation> operationFinishedCallback);

    public interface IAsyncOperation
    {
        bool isFinished { get; }

        void Cancel();

        IEnumerator GetEnumerator();
        Exception exception { get; }
    }
}
