/*
 * Value paired with an interruption flag, with setters private to the struct; Idle builds one with
 * the default value and the flag set. Each constructor assigns this first so that the struct is
 * fully assigned before its auto-property setters run.
 */
namespace Utils
{
	public struct SchedulerIteration<T>
	{
        public bool Interruption { get; private set; }
        public T Value { get; private set; }

        public SchedulerIteration (T value, bool interruption)
        {
			this = new SchedulerIteration<T>();
			Value = value;
            Interruption = interruption;
        }

		public SchedulerIteration (T value)
		{
			this = new SchedulerIteration<T>();
			Value = value;
			Interruption = false;
		}

		public static SchedulerIteration<T> Idle()
		{
			return new SchedulerIteration<T> (default(T), true);
		}
	}
}
