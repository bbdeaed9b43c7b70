/*
 * Runs work on a background thread while a Unity coroutine waits for it frame by frame. TaskBase
 * owns the thread and two lock-guarded results, IsDone and Exception, which the worker writes and
 * the polling coroutine reads. ThreadedTask wraps a plain Action in such a task and runs it,
 * inline on WebGL and on a new thread elsewhere. If the action fails, it rethrows the failure once
 * the wait ends.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Threading;

namespace Utils
{
    public abstract class TaskBase
    {
		/// <summary>
		/// Work to be supplied by a subclass. It should observe the token, since throwing
		/// OperationCanceledException counts as a finished run rather than a failure.
		/// </summary>
		protected abstract void Action(CancellationToken cancellationToken);
		private bool isDone = false;
        private object isDoneLock = new object();
        /// <summary>
        /// This is set while RunInNewThread is in progress and cleared in its finally block; while
        /// it is set, a second run is refused.
        /// </summary>
        private Thread thread;
        private Exception exception = null;
        private object exceptionLock = new object();

        public CancellationToken CancellationToken { get; private set; }

        public TaskBase(CancellationToken cancellationToken)
        {
            this.CancellationToken = cancellationToken;
        }

		public bool IsDone
		{
			get {
				bool res;
				lock (isDoneLock) {
					res = isDone;
				}
				return res;
			}

			set {
				lock (isDoneLock) {
					isDone = value;
				}
			}
		}

        public Exception Exception
        {
            get
            {
                Exception e;
                lock (exceptionLock)
                {
                    e = exception;
                }
                return e;
            }
            set
            {
                lock (exceptionLock)
                {
                    this.exception = value;
                }
            }
        }

        public IEnumerator RunInNewThread()
        {
            if (this.thread != null)
            {
                System.Diagnostics.Debug.WriteLine("Previous thread is still active");
                yield break;
            }
            // A finished or failed earlier run must not end the polling of this one.
            this.IsDone = false;
            this.Exception = null;
            this.thread = new Thread(new ThreadStart(RunInCurrentThread));
            try
            {
                this.thread.Start();
                // The wait polls once per frame. A stored exception ends it early with IsDone
                // still false, which callers treat as failure.
                while (!isDone) {
                    if (this.Exception != null)
                    {
                        yield break;
                    }
                    yield return null;
                }
            }
            finally
            {
                // This runs when the iterator completes or is disposed, so the next run is allowed
                // once a wait has ended.
                thread = null;
            }
        }

        public void RunInCurrentThread()
        {
            try
            {
                Action(this.CancellationToken);
                this.IsDone = true;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is reported as completion; only other exceptions are stored.
                this.IsDone = true;
            }
            catch (Exception e)
            {
                this.Exception = e;
            }
        }

        [Obsolete("Read method description. Suppress compiler warning if your situation is critical, as described in article")]
        public void Abort()
        {
			// https://docs.microsoft.com/en-us/dotnet/core/compatibility/core-libraries/5.0/thread-abort-obsolete
			// https://docs.microsoft.com/en-us/dotnet/framework/misc/how-to-use-a-cancellation-token
			if (thread == null) return;
            // This is reached only while RunInNewThread has a thread in flight; otherwise the
            // check above returns.
            thread.Abort();
        }
    }

    public static class ThreadedTask
    {
        public static IEnumerator ExecuteInSeparateThread(Action action)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            ThreadedWorker worker = new ThreadedWorker(action, cancellationTokenSource.Token);

            // WebGL players cannot start threads, so the action runs inline here and blocks the
            // frame until it ends.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                worker.RunInCurrentThread();
            }
            else
            {
                // Yielding the nested iterator makes Unity run its polling loop to the end before
                // this one continues.
                yield return worker.RunInNewThread();
            }

            // Example: an action that throws X leaves IsDone false and Exception set to X, so this
            // throws with X as the inner exception. An action that throws
            // OperationCanceledException sets IsDone instead and ends normally.
            if (!worker.IsDone)
            {
                throw new Exception("Thread processing exception", worker.Exception);
            }

        }

        private class ThreadedWorker : TaskBase
        {
            private Action task;

            public ThreadedWorker(Action task, CancellationToken cancellationToken) : base(cancellationToken)
            {
                this.task = task;
            }

            protected override void Action(CancellationToken cancellationToken)
            {
                // A null action does nothing and counts as a completed run.
                if (task == null) return;
                task.Invoke();
            }
        }
    }
}
