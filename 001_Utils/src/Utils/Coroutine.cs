/*
 * Concrete coroutine that stores a delegate and returns it from CoroutineFunction for
 * CoroutineBase to run. Without an explicit source it creates its own CancellationTokenSource;
 * passing one lets several coroutines share a single Cancel call.
 */
namespace Utils
{
    public class Coroutine<T> : CoroutineBase<T>
    {
        private CoroutineDelegate<T> coroutineFunction;

        public Coroutine(CoroutineDelegate<T> coroutineFunction) : base(new CancellationTokenSource())
        {
            this.coroutineFunction = coroutineFunction;
        }

        public Coroutine(CoroutineDelegate<T> coroutineFunction, CancellationTokenSource cancellationTokenSource) : base(cancellationTokenSource)
        {
            this.coroutineFunction = coroutineFunction;
        }

        protected override CoroutineDelegate<T> CoroutineFunction()
        {
            return coroutineFunction;
        }
    }
}
