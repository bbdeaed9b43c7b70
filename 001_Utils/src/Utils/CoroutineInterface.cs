/*
 * Defines a callback-based coroutine abstraction over Unity's IEnumerator. Each coroutine body is
 * a delegate that receives an onComplete callback and a cancellation token. ICoroutine wraps such
 * a body with completion, cancel and error events. Its Subscribe methods return the coroutine so
 * that calls can be chained, and Next builds a follow-on coroutine from another delegate.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Utils
{
    public interface ICoroutine
    {
        event Action<Exception> OnError;
        event Action OnCanceled;
        /// <summary>
        /// An executor is needed because Unity coroutines can only be started through a
        /// MonoBehaviour.
        /// </summary>
        void Run(MonoBehaviour executor);
        bool IsComplete { get; }

        CancellationTokenSource CancellationTokenSource { get; }
    }

    public interface ICoroutine<T> : ICoroutine
    {
        ICoroutine<T> SubscribeOnComplete(Action<T> onComplete);
        ICoroutine<T> UnSubscribeOnComplete(Action<T> onComplete);

        ICoroutine<T> SubscribeOnCanceled(Action onCanceled);
        ICoroutine<T> UnSubscribeOnCanceled(Action onCanceled);

        ICoroutine<T> SubscribeOnError(Action<Exception> onError);
        ICoroutine<T> UnSubscribeOnError(Action<Exception> onError);

        /// <summary>
        /// The piped form hands the delegate this coroutine's result as previousCoroutineResult;
        /// the overload below takes a delegate that does not receive it.
        /// </summary>
        ICoroutine<TNext> Next<TNext>(PipedCoroutineDelegate<TNext, T> coroutineFunction,
            Action onCancelled = null, Action<Exception> onError = null);

        ICoroutine<TNext> Next<TNext>(CoroutineDelegate<TNext> coroutineFunction,
            Action onCancelled = null, Action<Exception> onError = null);
    }

    /// <summary>
    /// The body reports its result by calling onComplete and is expected to poll cancellationToken
    /// so it can stop early.
    /// </summary>
    public delegate IEnumerator CoroutineDelegate(Action onComplete, CancellationToken cancellationToken);
    public delegate IEnumerator CoroutineDelegate<T>(Action<T> onComplete, CancellationToken cancellationToken);
    public delegate IEnumerator PipedCoroutineDelegate<TPrev>(Action onComplete,
        CancellationToken cancellationToken, TPrev previousCoroutineResult);
    public delegate IEnumerator PipedCoroutineDelegate<T, TPrev>(Action<T> onComplete,
        CancellationToken cancellationToken, TPrev previousCoroutineResult);
}
