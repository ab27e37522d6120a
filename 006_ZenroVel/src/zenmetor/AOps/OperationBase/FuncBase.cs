using System;

namespace Zenmetor.AOps.OperationBase
{
    /// <summary>
    /// Base of an IFunc that a subclass finishes once, with FinishWithResult or
    /// FinishWithException; finished fires then. Cancel hands on to CancelImplementation.
    /// </summary>
    public abstract class FuncBase<TResult> : IFunc<TResult>
    {
        private bool done;
        private Exception error;
        private TResult value;

        public event Action finished;

        public bool isFinished
        {
            get { return done; }
        }

        public Exception exception
        {
            get { return error; }
        }

        public TResult result
        {
            get { return value; }
        }

        public void Cancel()
        {
            CancelImplementation();
        }

        protected abstract void CancelImplementation();

        protected void FinishWithResult(TResult result)
        {
            Finish(result, null);
        }

        protected void FinishWithException(Exception exception)
        {
            Finish(default(TResult), exception);
        }

        /// <summary>
        /// A second finish is ignored, so the first result or error stays.
        /// </summary>
        private void Finish(TResult result, Exception exception)
        {
            if (done)
            {
                return;
            }

            value = result;
            error = exception;
            done = true;

            if (finished != null)
            {
                finished();
            }
        }
    }
}
