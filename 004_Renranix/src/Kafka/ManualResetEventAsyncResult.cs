using System;
using System.Threading;

namespace Renranix.Kafka
{
    /// <summary>
    /// An IAsyncResult whose wait handle is set before the callback runs, so a callback may end
    /// the operation at once; a failure is kept in UnhandledException.
    /// </summary>
    internal class ManualResetEventAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent _waitHandle = new ManualResetEvent(false);

        public ManualResetEventAsyncResult(object asyncState)
        {
            AsyncState = asyncState;
        }

        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return _waitHandle; } }
        public bool CompletedSynchronously { get; private set; }
        public bool IsCompleted { get; private set; }
        public Exception UnhandledException { get; private set; }

        public void Complete(AsyncCallback callback, bool completedSynchronously)
        {
            CompletedSynchronously = completedSynchronously;
            IsCompleted = true;
            _waitHandle.Set();

            if (callback != null)
            {
                callback(this);
            }
        }

        public void SetException(Exception exception, AsyncCallback callback, bool completedSynchronously)
        {
            UnhandledException = exception;
            Complete(callback, completedSynchronously);
        }
    }
}
