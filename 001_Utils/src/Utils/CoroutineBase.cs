/*
 * Runs a user delegate as a Unity coroutine by stepping its IEnumerator by hand, so cancellation
 * and exceptions are checked between steps. Run starts RunAsync on a MonoBehaviour. RunImpl
 * invokes the delegate once with DoOnComplete as its completion callback and the source's token,
 * then walks a stack of enumerators, pushing each yielded IEnumerator and popping finished ones.
 * After the loop, RunAsync raises OnCanceled unless completion or an error was recorded, so an
 * enumerator that finishes without calling its callback reports as canceled.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Threading;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;

namespace Utils
{

    public abstract class CoroutineBase<T> : ICoroutine<T>
    {
        private event Action<T> onComplete;
        private Action onCanceled;
        private Action<Exception> onError;

        protected CoroutineBase(CancellationTokenSource cancellationTokenSource)
        {
            this.CancellationTokenSource = cancellationTokenSource;
        }

        protected CoroutineBase()
        {
            this.CancellationTokenSource = new CancellationTokenSource();
        }

        #region ICoroutine implementation

        public CancellationTokenSource CancellationTokenSource { get; private set; }
        /// <summary>
        /// Null handlers are ignored. Add and remove go through the virtual Subscribe and
        /// UnSubscribe methods, so overrides of those also apply to event syntax.
        /// </summary>
        public event Action<Exception> OnError
        {
            add
            {
                if (value == null)
                    return;
                SubscribeOnError (value);
            }
            remove
            {
                if (value == null)
                    return;
                UnSubscribeOnError (value);
            }
        }
        public event Action OnCanceled
        {
            add
            {
                if (value == null)
                    return;
                SubscribeOnCanceled (value);
            }
            remove
            {
                if (value == null)
                    return;
                UnSubscribeOnCanceled (value);
            }
        }
        /// <summary>
        /// Set only by DoOnComplete and never reset here, so a second Run on the same instance
        /// starts with it already true.
        /// </summary>
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Each subscribe method returns this for chaining; handlers added after a callback has
        /// fired are not called for that past event.
        /// </summary>
        public virtual ICoroutine<T> SubscribeOnComplete(Action<T> onComplete) {
			this.onComplete += onComplete;
			return this;
		}

		public virtual ICoroutine<T> UnSubscribeOnComplete(Action<T> onComplete) {
			this.onComplete -= onComplete;
			return this;
		}

		public virtual ICoroutine<T> SubscribeOnCanceled(Action onCanceled) {
			this.onCanceled += onCanceled;
			return this;
		}

		public virtual ICoroutine<T> UnSubscribeOnCanceled(Action onCanceled) {
			this.onCanceled -= onCanceled;
			return this;
		}

		public virtual ICoroutine<T> SubscribeOnError(Action<Exception> onError) {
			this.onError += onError;
			return this;
		}

		public virtual ICoroutine<T> UnSubscribeOnError(Action<Exception> onError) {
			this.onError -= onError;
			return this;
		}

		/// <summary>
		/// Sets isError so that RunAsync does not also raise OnCanceled; with no subscriber the
		/// exception is logged to the Unity console, not rethrown.
		/// </summary>
		protected void DoOnError(Exception e)
        {
            isError = true;

            if (onError != null)
            {
                onError.Invoke(e);
            }
            else
            {
                Debug.LogException (e);
            }
        }

        protected void DoOnCanceled() {
			if (onCanceled != null) {
				onCanceled.Invoke();
			}
		}
		/// <summary>
		/// Passed to the user delegate as its completion callback; nothing guards repeat calls, so
		/// each call invokes onComplete again with its value.
		/// </summary>
		protected void DoOnComplete(T ret) {
			IsComplete = true;
			if (onComplete != null) {
				onComplete.Invoke(ret);
			}
		}
        #endregion

		protected abstract CoroutineDelegate<T> CoroutineFunction ();

		#region ICoroutineExecutor implementation

        private bool isError = false;

		/// <summary>
		/// If the executor's GameObject is deactivated or destroyed, Unity stops the coroutine and
		/// none of the callbacks fire.
		/// </summary>
		public virtual void Run(MonoBehaviour executor) {
			executor.StartCoroutine(RunAsync());
		}

		protected IEnumerator RunAsync()
        {
            // Yielding an IEnumerator makes Unity run RunImpl to its end before the check below.
            yield return RunImpl();
            
            if (!IsComplete && !isError)
            {
                DoOnCanceled();
            }
        }

        private IEnumerator RunImpl ()
        {
			// With a null delegate nothing is stepped, and RunAsync then raises OnCanceled because
			// neither completion nor an error was recorded.
			if (CoroutineFunction () != null) {
                Stack <IEnumerator> coroutineStack = new Stack<IEnumerator> ();

                CancellationToken token = CancellationTokenSource.Token;

                while (true)
                {
                    try
                    {
                        token.ThrowIfCancellationRequested ();
                        
                        // The stack is empty only on the first pass, because the loop breaks as
                        // soon as the last enumerator pops, so the delegate is invoked once per
                        // run.
                        if (coroutineStack.Count == 0)
                            coroutineStack.Push (CoroutineFunction ().Invoke (DoOnComplete, token));

                        token.ThrowIfCancellationRequested ();
                            
                        // Advances only the innermost enumerator; its Current is what this pass
                        // yields to Unity.
                        bool hasNext = coroutineStack.Peek ().MoveNext ();

                        if (!hasNext)
                        {
                            coroutineStack.Pop ();

                            // The root enumerator has finished; if it never called its completion
                            // callback, RunAsync treats this as a cancel.
                            if (coroutineStack.Count <= 0)
                                break;

                            continue;
                        }
                        else
                        {
                            token.ThrowIfCancellationRequested ();
                            
                            // A yielded IEnumerator runs nested on this stack rather than being
                            // handed to Unity, so its exceptions and cancel checks are handled
                            // here; other values such as null or wait objects pass through to
                            // Unity.
                            if (coroutineStack.Peek ().Current is IEnumerator)
                            {
                                coroutineStack.Push (coroutineStack.Peek ().Current as IEnumerator);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is not an error: isError stays false, so RunAsync raises
                        // OnCanceled after this loop exits, unless complete was already called.
                        break;
                    }
                    catch (Exception e)
                    {
                        // Any other exception from a step ends the run and goes to OnError; when
                        // no OnError handler is subscribed, or complete was already called, it is
                        // logged instead.
                        if (IsComplete)
                            Debug.LogException (e);
                        else
                            DoOnError (e);
                        break;
                    }

                    // Kept outside the try because C# forbids yield return inside a try block that
                    // has a catch clause.
                    yield return coroutineStack.Peek().Current;
				}
			}
		}

		#endregion

        #region ICoroutine implementation

        /// <summary>
        /// Chains a follow-up coroutine through PipedCoroutine.AddNext; as the lambdas in
        /// CoroutineEx show, this delegate form also receives a value of this coroutine's result
        /// type T, while the overload below does not.
        /// </summary>
        public ICoroutine<TNext> Next<TNext> (PipedCoroutineDelegate<TNext, T> coroutineFunction, Action onCancelled = null, Action<Exception> onError = null)
        {
            return PipedCoroutine<TNext, T>.AddNext (this, coroutineFunction, onCancelled, onError);
        }

        public ICoroutine<TNext> Next<TNext>(CoroutineDelegate<TNext> coroutineFunction, Action onCancelled = null, Action<Exception> onError = null)
        {
            return PipedCoroutine<TNext, T>.AddNext (this, coroutineFunction, onCancelled, onError);
        }

        #endregion
    }
}
