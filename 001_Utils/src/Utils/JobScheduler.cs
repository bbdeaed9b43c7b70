/*
 * Drives a job split into steps from a Unity coroutine. Run walks the steps, waits until the end
 * of the frame at each interruption, and keeps the first step that is not an interruption as
 * Result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class JobScheduler<T>
    {
        private T result = default(T);

        public T Result
        {
            get
            {
                return result;
            }
        }

        private bool isComplete = false;

        public bool IsComplete
        {
            get
            {
                return isComplete;
            }
        }

        public IEnumerator Run(IEnumerable<SchedulerIteration<T>> job)
        {
            foreach (SchedulerIteration<T> o in job)
            {
                // If the sequence ends with nothing but interruptions, IsComplete stays false and
                // Result keeps its default value.
                if (o.Interruption)
                {
                    yield return new WaitForEndOfFrame();
                    continue;
                }
                isComplete = true;
                result = o.Value;
                break;
            }
        }
    }
}
