/*
 * Chains coroutines so that each link starts when the one before it completes, and can receive
 * that link's result. Calling Run on the last link walks back through prevCoroutine to the first
 * link, saving the executor in each link on the way. The completion handlers added by AddNext then
 * start each following link on that saved executor. AddNext hands every new link the previous
 * link's CancellationTokenSource.
 */
using System;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Use it only if you have understood what these codes are doing. 
    /// Allows whole paralelly class coroutines throw exceptions in all of coroutines
    /// unless another ones catch the handling. Otherwise, awaiting chain got break doing
    /// no more work it what broken wasn't done before (to fix that - add new members, refactor,
    /// or use different approach). Use common coroutines with event\callbacks as a simplier
    /// alternative.
    /// </summary>
    public class PipedCoroutine<TCurrent, TPrev> : CoroutineBase<TCurrent>
    {
        /// <summary>
        /// This is the upstream link: the first Run call starts it, and subscriptions may be
        /// forwarded to it.
        /// </summary>
        private ICoroutine<TPrev> prevCoroutine;
        /// <summary>
        /// This stays null until the first Run call. Once it is set, a later Run starts this link's
        /// own body instead of walking upstream.
        /// </summary>
        private MonoBehaviour executor;
        private CoroutineDelegate<TCurrent> coroutineFunction;

        public PipedCoroutine(ICoroutine<TPrev> prevCoroutine, CoroutineDelegate<TCurrent> coroutineFunction,
            CancellationTokenSource cts) : base(cts)
        {
            
            this.prevCoroutine = prevCoroutine;
            this.coroutineFunction = coroutineFunction;
        }

        public PipedCoroutine(ICoroutine<TPrev> prevCoroutine, CoroutineDelegate<TCurrent> coroutineFunction)
        {
            this.prevCoroutine = prevCoroutine;
            this.coroutineFunction = coroutineFunction;
        }

        /// <summary>
        /// The public subscribe and unsubscribe overrides all propagate. A handler attached to the
        /// tail is therefore registered on every earlier link too, and so hears their cancels and
        /// errors.
        /// </summary>
        public override ICoroutine<TCurrent> SubscribeOnError(Action<Exception> onError)
        {
            return SubscribeOnError(onError, true);
        }

        public override ICoroutine<TCurrent> UnSubscribeOnError(Action<Exception> onError)
        {
            return UnSubscribeOnError(onError, true);
        }

        public override ICoroutine<TCurrent> SubscribeOnCanceled(Action onCanceled)
        {
            return SubscribeOnCanceled(onCanceled, true);
        }

        public override ICoroutine<TCurrent> UnSubscribeOnCanceled(Action onCanceled)
        {
            return UnSubscribeOnCanceled(onCanceled, true);
        }

        /// <summary>
        /// With propagate false the handler is registered on this link alone; AddNext uses this for
        /// handlers that belong to one step only.
        /// </summary>
        public ICoroutine<TCurrent> SubscribeOnError(Action<Exception> onError, bool propagate)
        {
            base.SubscribeOnError(onError);
            if (propagate)
            {
                prevCoroutine.SubscribeOnError(onError);
            }
            return this;
        }

        public ICoroutine<TCurrent> UnSubscribeOnError(Action<Exception> onError, bool propagate)
        {
            base.UnSubscribeOnError(onError);
            if (propagate)
            {
                prevCoroutine.UnSubscribeOnError(onError);
            }
            return this;
        }

        public ICoroutine<TCurrent> SubscribeOnCanceled(Action onCanceled, bool propagate)
        {
            base.SubscribeOnCanceled(onCanceled);
            if (propagate)
            {
                prevCoroutine.SubscribeOnCanceled(onCanceled);
            }
            return this;
        }

        public ICoroutine<TCurrent> UnSubscribeOnCanceled(Action onCanceled, bool propagate)
        {
            base.UnSubscribeOnCanceled(onCanceled);
            if (propagate)
            {
                prevCoroutine.UnSubscribeOnCanceled(onCanceled);
            }
            return this;
        }

        /// <summary>
        /// Holder shared by two parties: the completion handler that writes the previous result,
        /// and the wrapped delegate that reads it.
        /// </summary>
        private class Future<TType>
        {
            private TType value;

            public void SetValue(TType value)
            {
                this.value = value;
            }

            public TType GetValue()
            {
                return value;
            }
        }

        public static ICoroutine<TCurrent> AddNext(ICoroutine<TPrev> current, PipedCoroutineDelegate<TCurrent, TPrev> nextCoroutineFunction,
            Action onCancelled = null, Action<Exception> onError = null)
        {
            Future<TPrev> resultHolder = new Future<TPrev>();
            // The wrapper reads resultHolder when it is invoked, not when it is built, so the next
            // body receives the value stored by the completion handler below.
            PipedCoroutine<TCurrent, TPrev> next = new PipedCoroutine<TCurrent, TPrev>(current, (onComplete, cancellationToken) =>
                                nextCoroutineFunction(onComplete, cancellationToken, resultHolder.GetValue()), current.CancellationTokenSource);
            if (onCancelled != null)
            {
                next.SubscribeOnCanceled(onCancelled, false);
            }
            if (onError != null)
            {
                next.SubscribeOnError(onError, false);
            }
            // Example: for a chain a→b built here, b.Run(mb) sets b.executor and runs a. When a
            // completes with 5, this handler stores 5 and calls b.Run, which now starts b's body
            // with 5 on mb.
            current.SubscribeOnComplete((result) => {
                resultHolder.SetValue(result);
                // If Run was never called on the chain, next.executor is still null and this call
                // returns without starting anything.
                next.Run(next.executor);
            });
            return next;
        }

        /// <summary>
        /// Same chaining, but the previous result is dropped, so the next body only waits for the
        /// previous link to finish.
        /// </summary>
        public static ICoroutine<TCurrent> AddNext(ICoroutine<TPrev> current, CoroutineDelegate<TCurrent> nextCoroutineFunction,
            Action onCancelled = null, Action<Exception> onError = null)
        {
            var next = new PipedCoroutine<TCurrent, TPrev>(current, nextCoroutineFunction, current.CancellationTokenSource);
            if (onCancelled != null)
            {
                next.SubscribeOnCanceled(onCancelled, false);
            }
            if (onError != null)
            {
                next.SubscribeOnError(onError, false);
            }
            current.SubscribeOnComplete((result) => {
                next.Run(next.executor);
            });
            return next;
        }

        public override void Run(MonoBehaviour executor)
        {
            if (executor == null) return;
            if (this.executor == null)
            {
                this.executor = executor;
                prevCoroutine.Run(executor);
            } else
            {
                // The executor is already recorded, so this link's own body is started on it; the
                // executor passed to this call is not used here.
                this.executor.StartCoroutine(RunAsync());
            }
        }

        /// <summary>
        /// Gives the base class the stored delegate. For a link built by the piped AddNext, that
        /// delegate is the wrapper that injects the previous result.
        /// </summary>
        protected override CoroutineDelegate<TCurrent> CoroutineFunction()
        {
            return coroutineFunction;
        }
    }
}
