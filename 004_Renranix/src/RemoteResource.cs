/*
 * Holds one asynchronously obtained resource and fans its outcome out to subscribers. Observers
 * wait in a list until OnResourceLoaded or Interrupt delivers a result and empties the list. Both
 * outcomes are remembered, so later subscribers get them replayed at once. The first subscription
 * fires a one-shot callback, and once every waiting observer has unsubscribed, the shared
 * cancellation token source is cancelled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Utils;

namespace Renranix
{
    class RemoteResource<T> : IObservable<T>
    {
        class InterruptionInfo
        {
            public string ErrorMessage { get; private set; }
            public bool IsError { get; private set; }

            public InterruptionInfo(string errorMessage, bool isError)
            {
                ErrorMessage = errorMessage;
                IsError = isError;
            }
        }

        class Unsubscriber : IDisposable
        {
            private IObserver<T> observer;

            private RemoteResource<T> remoteResource;

            public Unsubscriber(RemoteResource<T> remoteResource, IObserver<T> observer)
            {
                this.remoteResource = remoteResource;
                this.observer = observer;
            }

            /// <summary>
            /// Only observers still waiting are in the list, so disposing after delivery or
            /// interruption does nothing. Removing the last waiting observer cancels the token
            /// source: with two subscribers, one leaving keeps the work alive and the second
            /// leaving cancels it.
            /// </summary>
            public void Dispose()
            {
                if (remoteResource.observers.Contains(observer))
                {
                    remoteResource.observers.Remove(observer);
                    if (remoteResource.observers.Count == 0)
                    {
                        remoteResource.CancellationTokenSource.Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Cleared after its first call in Subscribe, so it runs at most once.
        /// </summary>
        private Action onFirstSubscriberArrive;

        //Resource loaded
        T resource = default(T);

        public CancellationTokenSource CancellationTokenSource { get; private set; }

        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        //Interrupted request
        InterruptionInfo interruptionInfo = null;

        public RemoteResource(Action onFirstSubscriberArrive, CancellationTokenSource cancellationTokenSource)
        {
            this.onFirstSubscriberArrive = onFirstSubscriberArrive;
            this.CancellationTokenSource = cancellationTokenSource;
        }

        public void Interrupt(string reason, bool error)
        {
            // Remembered so that Subscribe can replay the interruption to observers that arrive
            // later.
            interruptionInfo = new InterruptionInfo(reason, error);
            //Inform all pending observers
            foreach (IObserver<T> observer in observers)
            {
                if (observer.OnProgress != null)
                {
                    observer.OnProgress(1f);
                }
                if (observer.OnInterrupted != null)
                {
                    observer.OnInterrupted(reason, error);
                }
            }
            // Clearing the list means a later OnResourceLoaded finds no interrupted observers to
            // complete.
            observers.Clear();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // Progress 0 is reported before any outcome, so an observer sees 0 and then 1 even
            // when the result is already available.
            if (observer.OnProgress != null)
            {
                observer.OnProgress(0f);
            }

            IDisposable unsubscriber = null;
            observers.Add(observer);
            // The observer was added just above, so the replayed delivery or interruption reaches
            // it and removes it from the list again.
            if (resource != null)
            {
                //Already loaded
                OnResourceLoaded(resource);
                unsubscriber = new DummyUnsubscriber();
            }
            else if (interruptionInfo != null)
            {
                //Already interrupted
                Interrupt(interruptionInfo.ErrorMessage, interruptionInfo.IsError);
                unsubscriber = new DummyUnsubscriber();
            }
            else
            {
                //Not loaded
                unsubscriber = new Unsubscriber(this, observer);
            }
            
            // Runs after the observer is registered, so a result delivered synchronously from
            // inside the callback still reaches this subscriber.
            if(onFirstSubscriberArrive != null)
            {
                onFirstSubscriberArrive();
                onFirstSubscriberArrive = null;
            }
            return unsubscriber;
        }

        //Called by resource proccesing methods
        public void OnResourceLoaded(T receivedResource)
        {
            this.resource = receivedResource;
            // Each observer is removed before its OnCompleted runs. Disposing its Unsubscriber
            // inside the callback therefore finds nothing to remove and cannot cancel the token.
            while (observers.Count > 0)
            {
                int index = observers.Count - 1;

                IObserver<T> observer = observers[index];
                if (observer.OnProgress != null)
                {
                    observer.OnProgress(1f);
                }
                observers.RemoveAt(index);
                if (observer.OnCompleted != null)
                {
                    observer.OnCompleted(resource);
                }
            }
        }
        
        /// <summary>
        /// Loaded means a non-null resource has been stored; an interrupted resource does not count
        /// as loaded.
        /// </summary>
        public bool IsLoaded()
        {
            return resource != null;
        }
    }
}
