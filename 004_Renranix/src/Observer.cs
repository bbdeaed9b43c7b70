/*
 * Plain holder for the three callbacks an observable invokes: completion with a value,
 * interruption with a message and error flag, and progress as a float. Any of them may be null.
 */
using System;

namespace Renranix
{
    class Observer<T> : IObserver<T>
    {
        public Action<T> OnCompleted { get; private set; }
        public OnInterruptedHandler OnInterrupted { get; private set; }
        public Action<float> OnProgress { get; private set; }

        public Observer(Action<T> onCompleted, OnInterruptedHandler onInterrupted, Action<float> onProgress)
        {
            OnCompleted = onCompleted;
            OnInterrupted = onInterrupted;
            OnProgress = onProgress;
        }
    }
}
