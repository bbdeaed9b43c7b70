using System;
using UnityEngine;

namespace Utils
{
	public interface ICoroutine<T> : ICoroutine {

		event System.Action<Exception> OnError;
		event System.Action OnCanceled;

        ICoroutine<T> SubscribeOnComplete (Action<T> onComplete);
		ICoroutine<T> UnSubscribeOnComplete(Action<T> onComplete);

		ICoroutine<T> SubscribeOnCanceled (Action onCanceled);
		ICoroutine<T> UnSubscribeOnCanceled(Action onCanceled);

		ICoroutine<T> SubscribeOnError(Action<Exception> onError);
		ICoroutine<T> UnSubscribeOnError(Action<Exception> onError);

        ICoroutine<TNext> Next<TNext> (PipedCoroutineDelegate<TNext, T> coroutineFunction, Action onCancelled = null, Action<Exception> onError = null);
		ICoroutine<TNext> Next<TNext> (CoroutineDelegate<TNext> coroutineFunction, Action onCancelled = null, Action<Exception> onError = null);
	}
    
	public interface ICoroutine
    {
        CancellationTokenSource CancellationTokenSource { get; }

        void Run (MonoBehaviour executor);
    }
}
