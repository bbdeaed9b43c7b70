/*
 * Adapts a source observable of TFrom into one of TTo. Each subscriber is wrapped in an
 * Observer<TFrom> whose completion handler runs the conversion on the value, while interruption
 * and progress pass through unchanged.
 */
using System;
using Utils;

namespace Renranix
{
    [ExcludeFromDocs]
    public class ObservableConvertion<TFrom, TTo> : IObservable<TTo>
    {
        IObservable<TFrom> from;
        Func<TFrom, TTo> conversion;

        public ObservableConvertion(IObservable<TFrom> from, Func<TFrom, TTo> conversion)
        {
            this.from = from;
            this.conversion = conversion;
        }

        public IDisposable Subscribe(IObserver<TTo> observer)
        {
            // The handle returned is the source's own, so disposing it detaches the wrapper from
            // the source. Each handler is null-checked when it fires, because any of the
            // observer's callbacks may be absent.
            return from.Subscribe(new Observer<TFrom>(
            value =>
            {
                if (observer.OnCompleted != null)
                {
                    observer.OnCompleted(conversion(value));
                }
            },
            (message, error) =>
            {
                if (observer.OnInterrupted != null)
                {
                    observer.OnInterrupted(message, error);
                }
            },
            progress =>
            {
                if (observer.OnProgress != null)
                {
                    observer.OnProgress(progress);
                }
            }));
        }
    }
}
