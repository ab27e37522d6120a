using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

using System;
using Zenmetor.AsyncOperations;
using Zenmetor.AsyncOperations.Coroutines;
using Zenmetor.AsyncOperations.MainThreadCallbackPump;

namespace Zenmetor.AOps
{
    /// <summary>
    /// Base contract for every operation below. Success and failure are not separate flags:
    /// exception is null when none occurred, so read it once finished fires.
    /// </summary>
    public interface IOperation
    {
        /// <summary>
        /// Fired when the asynchronous operation is stopped
        /// </summary>
        event Action finished;

        /// <summary>
        /// Is the operation completed?
        /// </summary>
        bool isFinished { get; }

        /// <summary>
        /// The exception that was caused by the operation (or null if none)
        /// </summary>
        Exception exception { get; }
        void Cancel();
    }

    /// <summary>
    /// Each On returns the same builder, so handlers chain, e.g.
    /// On&lt;A&gt;().On&lt;B&gt;(h).Done(). Done ends the chain with an IOperation.
    /// </summary>
    public interface IOperationCatch
    {
        // Handle Types without a return value, without an argument
        IOperationCatch On<TException>() where TException : Exception;

        // Handle Types without a return value, with argument
        IOperationCatch On<TException>(Func<TException, Exception> rethrow) where TException : Exception;

        // Handle Types without a return value
        IOperationCatch On<TException>(Action<TException> exceptionHandler) where TException : Exception;

        // End Catch statement, without progress and result override (keep progress and result)
        IOperation Done();
    }

    /// <summary>
    /// IProgressProvider and IProgress have the same member but are distinct types; implementing
    /// one does not satisfy the other.
    /// </summary>
    public interface IProgressProvider<TProgress>
    {
        TProgress progress { get; }
    }

    public interface IProgress<TProgress>
    {
        TProgress progress { get; }
    }

    /// <summary>
    /// Likewise, IResultHolder and IResult are separate types despite identical members.
    /// </summary>
    public interface IResultHolder<TResult>
    {
        TResult result { get; }
    }

    public interface IResult<TResult>
    {
        TResult result { get; }
    }

    /// <summary>
    /// WithProgress and WithResult can be applied in either order; both paths end at
    /// IFunc&lt;TProgress, TResult&gt;. The functions get the child operations themselves, not
    /// their values, so they can read any member of TOperation.
    /// </summary>
    public interface IJoinedOperation<TOperation> : IOperation where TOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for join operation
        /// </summary>
        /// <param name="progressFunc">The progress calculation - a function that receives all child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because progressFunc returns a collection of child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        IJoinedAction<TProgress, TOperation> WithProgress<TProgress>(Func<IEnumerable<TOperation>, TProgress> progressFunc);

        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFunc">The result calculation - a function that receives all the child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        IJoinedFunc<TResult, TOperation> WithResult<TResult>(Func<IEnumerable<TOperation>, TResult> resultFunc);
    }

    /// <summary>
    /// Already an IAction&lt;TProgress&gt;; WithResult keeps that progress and adds a result.
    /// </summary>
    public interface IJoinedAction<TProgress, TOperation> : IOperation, IAction<TProgress> where TOperation : IOperation
    {
        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFunc">The result calculation - a function that receives all the child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        IFunc<TProgress, TResult> WithResult<TResult>(Func<IEnumerable<TOperation>, TResult> resultFunc);
    }

    /// <summary>
    /// Type order flips: this interface lists TResult first, but the IFunc it returns lists
    /// TProgress first.
    /// </summary>
    public interface IJoinedFunc<TResult, TOperation> : IOperation, IFunc<TResult> where TOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for join operation
        /// </summary>
        /// <param name="progressFunc">The progress calculation - a function that receives all child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because progressFunc returns a collection of child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        IFunc<TProgress, TResult> WithProgress<TProgress>(Func<IEnumerable<TOperation>, TProgress> progressFunc);
    }

    /// <summary>
    /// Same two-step pattern as IJoinedOperation, but over exactly two children that may differ in
    /// type. The factories receive both, first then second.
    /// </summary>
    public interface IChainedOperation<TFirstOperation, TSecondOperation> : IOperation
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for chained operation
        /// </summary>
        /// <param name="progressFactory">The progress calculation - a function that receives both child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because progressFactory returns progress for two child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        IChainedAction<TProgress, TFirstOperation, TSecondOperation> WithProgress<TProgress>(
            Func<TFirstOperation, TSecondOperation, TProgress> progressFactory);

        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFactory">The result calculation - a function that receives all child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        IChainedFunc<TResult, TFirstOperation, TSecondOperation> WithResult<TResult>(
            Func<TFirstOperation, TSecondOperation, TResult> resultFactory);
    }

    /// <summary>
    /// Progress is fixed here; WithResult adds the result, giving IFunc&lt;TProgress, TResult&gt;.
    /// </summary>
    public interface IChainedAction<TProgress, TFirstOperation, TSecondOperation> : IOperation,
        IAction<TProgress>
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFactory">The result calculation - a function that receives all child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        IFunc<TProgress, TResult> WithResult<TResult>(
            Func<TFirstOperation, TSecondOperation, TResult> resultFactory);
    }

    /// <summary>
    /// As with IJoinedFunc, TResult comes first here but second in the returned IFunc.
    /// </summary>
    public interface IChainedFunc<TResult, TFirstOperation, TSecondOperation> : IOperation,
        IFunc<TResult>
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for chained operation
        /// </summary>
        /// <param name="progressFactory">The progress calculation - a function that receives both child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because progressFactory returns progress for two child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        IFunc<TProgress, TResult> WithProgress<TProgress>(
            Func<TFirstOperation, TSecondOperation, TProgress> progressFactory);
    }

    /// <summary>
    /// Same shape as IChainedOperation: two typed children, with WithProgress and WithResult usable
    /// in either order.
    /// </summary>
    public interface ICombinedOperation<TFirstOperation, TSecondOperation> : IOperation
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for combined operation
        /// </summary>
        /// <param name="calculateProgress">The progress calculation - a function that receives both child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because calculateProgress returns progress for two child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        ICombinedAction<TProgress, TFirstOperation, TSecondOperation> WithProgress<TProgress>(
            Func<TFirstOperation, TSecondOperation, TProgress> calculateProgress);

        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFactory">The result calculation - a function that receives all child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        ICombinedFunc<TResult, TFirstOperation, TSecondOperation> WithResult<TResult>(
            Func<TFirstOperation, TSecondOperation, TResult> resultFactory);
    }

    /// <summary>
    /// Progress is fixed here; WithResult yields IFunc&lt;TProgress, TResult&gt;.
    /// </summary>
    public interface ICombinedAction<TProgress, TFirstOperation, TSecondOperation> : IOperation,
        IAction<TProgress>
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a result type and calculates an aggregated result from all the child operations
        /// </summary>
        /// <param name="resultFactory">The result calculation - a function that receives all child operations and returns an aggregated result object</param>
        /// <typeparam name="TResult">The result type to be returned</typeparam>
        IFunc<TProgress, TResult> WithResult<TResult>(
            Func<TFirstOperation, TSecondOperation, TResult> resultFactory);
    }

    /// <summary>
    /// TResult is first here, while TProgress is first in the returned IFunc.
    /// </summary>
    public interface ICombinedFunc<TResult, TFirstOperation, TSecondOperation> : IOperation,
        IFunc<TResult>
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        /// <summary>
        /// Specifies a progress type and calculates overall progress for combined operation
        /// </summary>
        /// <param name="calcProgress">The progress calculation - a function that receives both child operations and returns an aggregated progress object</param>
        /// <typeparam name="TProgress">The progress type. Needed because calcProgress returns progress for two child operations, and the "progress" property needs to return a progress that contains multiple values</typeparam>
        IFunc<TProgress, TResult> WithProgress<TProgress>(
            Func<TFirstOperation, TSecondOperation, TProgress> calcProgress);
    }

    /// <summary>
    /// The first On maps a caught TException to a TResult, so the caught exception type can end
    /// with a value.
    /// </summary>
    public interface IFuncCatch<TResult>
    {
        // Handle Types with a return value of type TResult, without an argument
        IFuncCatch<TResult> On<TException>(Func<TException, TResult> resultFunc) where TException : Exception;

        // Handle Types with a return value of type TResult, with argument
        IFuncCatch<TResult> On<TException>(Func<TException, Exception> rethrow) where TException : Exception;

        // Handle Types with a return value of type TResult
        IFuncCatch<TResult> On<TException>(Action<TException> exceptionHandler) where TException : Exception;

        /// <summary>
        /// End Catch statement without progress override (keep progress from mirrored operation)
        /// </summary>
        /// <returns>A completed operation that handled the exception</returns>
        IFunc<TResult> Done();
    }

    /// <summary>
    /// The first On needs both a progress and a result for the caught exception; the other two
    /// match IFuncCatch&lt;TResult&gt;.
    /// </summary>
    public interface IFuncCatch<TProgress, TResult>
    {
        // Handle Types with a return value of type TResult, without an argument
        IFuncCatch<TProgress, TResult> On<TException>(Func<TException, TProgress> progressFunc, Func<TException, TResult> resultFunc) where TException : Exception;

        // Handle Types with a return value of type TResult, with argument
        IFuncCatch<TProgress, TResult> On<TException>(Func<TException, Exception> rethrow) where TException : Exception;

        // Handle Types with a return value of type TResult
        IFuncCatch<TProgress, TResult> On<TException>(Action<TException> exceptionHandler) where TException : Exception;

        /// <summary>
        /// End Catch statement without progress override (keep progress from mirrored operation)
        /// </summary>
        /// <returns>A completed operation that handled the exception</returns>
        IFunc<TProgress, TResult> Done();
    }

    public interface IActionCatch<TProgress>
    {
        /// <summary>
        /// Maps a caught TException to a TProgress only, since an action has no result to supply.
        /// </summary>
        IActionCatch<TProgress> On<TException>(Func<TException, TProgress> progressFunc) where TException : Exception;

        /// <summary>
        /// A lambda whose body returns an Exception binds here rather than to the Action overload,
        /// because C# prefers the delegate with a return type.
        /// </summary>
        IActionCatch<TProgress> On<TException>(Func<TException, Exception> rethrow) where TException : Exception;

        IActionCatch<TProgress> On<TException>(Action<TException> exceptionHandler) where TException : Exception;

        /// <summary>
        /// End Catch statement without progress override (keep progress from mirrored operation)
        /// </summary>
        /// <returns>A completed operation that handled the exception</returns>
        IAction<TProgress> Done();
    }

}

namespace Zenmetor.AOps.Impl
{
    /// <summary>
    /// Implementation-side view that exposes the two children, which the public chained and
    /// combined interfaces don't.
    /// </summary>
    public interface ICombinedOperationInternal<TFirstOperation, TSecondOperation> : IOperation
        where TFirstOperation : IOperation
        where TSecondOperation : IOperation
    {
        TFirstOperation firstOperation { get; }
        TSecondOperation secondOperation { get; }
    }

    /// <summary>
    /// TOperation carries no IOperation constraint here, so any element type is accepted.
    /// </summary>
    public interface IJoinedOperationInternal<TOperation> : IOperation
    {
        TOperation[] operations { get; }
    }
}

namespace Zenmetor.AOps.RefCounter
{
    public interface IRefCounter<T>
    {
        T GetRef();
    }
}

namespace Zenmetor.AOps.Pool
{
    /// <summary>
    /// Acquire returns this delegate wrapped in an IFunc, not directly, so callers receive it as
    /// that operation's result.
    /// </summary>
    public delegate void ReleaseBottleneck();

    public interface IBottleneck
    {
        IFunc<ReleaseBottleneck> Acquire();
    }
}
