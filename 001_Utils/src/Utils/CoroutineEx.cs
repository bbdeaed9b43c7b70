/*
 * Extension and factory helpers that fit result-less delegates onto the generic coroutine types by
 * using Nothing as the result type. Each adapter wraps the generic completion callback in a
 * no-argument lambda that passes a new Nothing instance. The cancellation token, and for piped
 * delegates the previous result, are passed straight through.
 */
using System;
using UnityEngine;

namespace Utils
{
	public static class CoroutineEx
	{
		public static ICoroutine<Nothing> Next<T>(this ICoroutine<T> coroutine, PipedCoroutineDelegate<T> coroutineFunction, Action onCancelled = null, Action<Exception> onError = null)
		{
			// Chains a result-less step after any coroutine; the new coroutine completes with a
			// Nothing value, and onCancelled and onError go to AddNext unchanged.
			return PipedCoroutine<Nothing, T>.AddNext(coroutine, (nopeAction, ct, result) => coroutineFunction(() => nopeAction(new Nothing()), ct, result), onCancelled, onError);
        }

        public static ICoroutine<Nothing> Next<T>(this ICoroutine<T> coroutine, CoroutineDelegate coroutineFunction, Action onCancelled = null, Action<Exception> onError = null)
        {
            return PipedCoroutine<Nothing, T>.AddNext(coroutine, (nopeAction, ct) => coroutineFunction (() => nopeAction (new Nothing ()), ct), onCancelled, onError);
        }

		public static Coroutine<T> Create<T> (CoroutineDelegate<T> coroutineFunction) {
			return new Coroutine<T> (coroutineFunction);
		}

		public static Coroutine<T> Create<T> (CoroutineDelegate<T> coroutineFunction, CancellationTokenSource cancellationTokenSource) {
			return new Coroutine<T> (coroutineFunction, cancellationTokenSource);
		}

		public static Coroutine<Nothing> Create(CoroutineDelegate coroutineFunction, CancellationTokenSource cancellationTokenSource) {
			return Create<Nothing> ((nopeAction, ct) => coroutineFunction(() => nopeAction(new Nothing()), ct), cancellationTokenSource);
		}

		public static Coroutine<Nothing> Create(CoroutineDelegate coroutineFunction) {
			return Create<Nothing> ((nopeAction, ct) => coroutineFunction(() => nopeAction(new Nothing()), ct));
		}
	}
}
