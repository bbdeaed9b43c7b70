/*
 * Value-type token that reads the cancel flag of its source live. A token with no source, such as
 * None or default, never reports cancellation. ThrowIfCancellationRequested turns a requested
 * cancel into OperationCanceledException, which CoroutineBase catches to end a run.
 */
using System;

namespace Utils
{
    public struct CancellationToken
    {
        private readonly CancellationTokenSource source;

        public static readonly CancellationToken None = new CancellationToken(null);
        
        public CancellationToken(CancellationTokenSource source)
        {
            this.source = source;
        }

        public bool IsCancellationRequested
        {
            get { return source != null && source.IsCancelationRequested; }
        }

        public void ThrowIfCancellationRequested()
        {
            if (IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
