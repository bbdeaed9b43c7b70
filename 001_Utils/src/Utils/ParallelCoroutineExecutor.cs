using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Starts every added coroutine at once and fills a shared result object as each one completes.
    /// It completes when the last one finishes, and cancels or fails all of them as soon as one is
    /// canceled or fails.
    /// </summary>
    public class ParallelCoroutineExecutor<T> : CoroutineBase<T>
    {
        private MonoBehaviour executor;
        private List<ICoroutine> coroutines = new List<ICoroutine>();
        private T ret = default(T);

        public ParallelCoroutineExecutor(MonoBehaviour executor, CancellationTokenSource cts, T resultObject) : base(cts)
        {
            this.executor = executor;
            this.ret = resultObject;
        }

        public ParallelCoroutineExecutor(MonoBehaviour executor, T resultObject)
        {
            this.executor = executor;
            this.ret = resultObject;
        }

        IEnumerator RunInParallel(Action<T> onComplete, CancellationToken cancellationToken)
        {
            // With nothing added, there is no completion callback to wait for, so completion is
            // reported straight away with the initial result object.
            if (coroutines.Count == 0)
            {
                onComplete(ret);
            } else
            {
                // ToList takes a snapshot because a coroutine that completes synchronously removes
                // itself from the list during the loop.
                foreach (var coroutine in coroutines.ToList())
                {
                    coroutine.Run(executor);
                }
                // Only polls for cancellation. Completion itself is signalled from the
                // per-coroutine handlers registered in Add; a cancel is reported by RunAsync once
                // this ends without completing.
                while (coroutines.Count != 0)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        yield break;
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        protected override CoroutineDelegate<T> CoroutineFunction()
        {
            return this.RunInParallel;
        }

        public override void Run(MonoBehaviour executor)
        {
            this.executor = executor;
            // A cancelled parent stops the children still running.
            SubscribeOnCanceled(SpecificOnCanceledHandler);
            base.Run(executor);
        }

        /// <summary>
        /// Add must be called before Run. fillResult writes a child's output into the shared result
        /// object, and the last child to finish triggers DoOnComplete, unless this executor was
        /// cancelled before its next poll: then RunAsync reports the cancel alone.
        /// </summary>
        public ParallelCoroutineExecutor<T> Add<TInput>(ICoroutine<TInput> coroutine, Action<TInput, T> fillResult)
        {
            coroutines.Add(coroutine);
            coroutine.SubscribeOnComplete((x) =>
            {
                fillResult(x, ret);
                coroutines.Remove(coroutine);
                if (coroutines.Count == 0 && !CancellationTokenSource.IsCancelationRequested)
                {
                    DoOnComplete(ret);
                }
            }).SubscribeOnCanceled(SpecificOnCanceledHandler).SubscribeOnError(SpecificOnErrorHandler);
            return this;
        }

        /// <summary>
        /// Unsubscribes before cancelling so the chained cancellations do not re-enter this handler
        /// while the list is being walked. The parent's own cancel is raised once, by RunAsync, when
        /// RunInParallel ends with the list empty.
        /// </summary>
        private void SpecificOnCanceledHandler()
        {
            foreach (var coroutine in coroutines)
            {
                coroutine.OnCanceled -= SpecificOnCanceledHandler;
                coroutine.CancellationTokenSource.Cancel();
            }
            coroutines.Clear();
        }

        /// <summary>
        /// Stops the remaining siblings and reports only this first error. The handler is removed
        /// first so that siblings failing afterwards do not call it again.
        /// </summary>
        private void SpecificOnErrorHandler(Exception e)
        {
            foreach (var coroutine in coroutines)
            {
                coroutine.OnError  -= SpecificOnErrorHandler;
                coroutine.CancellationTokenSource.Cancel();
            }
            coroutines.Clear();
            DoOnError(e);
        }
    }
}
