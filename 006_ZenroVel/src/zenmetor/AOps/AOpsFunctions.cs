namespace Zenmetor.AOps
{
    /// <summary>
    /// An operation that reports progress but yields no result (see IFunc for the ones that do).
    /// </summary>
    public interface IAction<TProgress> : IOperation, IProgress<TProgress>
    {
    }

    /// <summary>
    /// An operation that yields a result, readable once finished fires without an exception.
    /// </summary>
    public interface IFunc<TResult> : IOperation, IResult<TResult>
    {
    }

    /// <summary>
    /// Progress first, then result, as in every IFunc&lt;TProgress, TResult&gt; returned above.
    /// </summary>
    public interface IFunc<TProgress, TResult> : IOperation, IProgress<TProgress>, IResult<TResult>
    {
    }
}
