using System;

namespace Renranix
{
    /// <summary>
    /// Called when an observed operation stops without a result; isError tells a failure from a
    /// cancellation.
    /// </summary>
    public delegate void OnInterruptedHandler(string message, bool isError);

    /// <summary>
    /// An operation that completes once with a value, or is interrupted, and reports progress.
    /// </summary>
    public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    /// <summary>
    /// The three callbacks of a subscriber; any of them may be null.
    /// </summary>
    public interface IObserver<T>
    {
        Action<T> OnCompleted { get; }
        OnInterruptedHandler OnInterrupted { get; }
        Action<float> OnProgress { get; }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> observable, Action<T> onCompleted, OnInterruptedHandler onInterrupted, Action<float> onProgress = null)
        {
            return observable.Subscribe(new Observer<T>(onCompleted, onInterrupted, onProgress));
        }

        public static IObservable<TTo> Convert<TFrom, TTo>(this IObservable<TFrom> from, Func<TFrom, TTo> conversion)
        {
            return new ObservableConvertion<TFrom, TTo>(from, conversion);
        }
    }
}
