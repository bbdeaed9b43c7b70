using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Steps the player while work goes on beside it (HTTP answers, worker threads), bounded by real
    /// time rather than by a count of frames, so that a busy machine only makes it slower.
    /// </summary>
    internal static class Frames
    {
        /// <summary>
        /// Steps frames of frameLength until done or 20 s have passed; false when it never got done.
        /// </summary>
        public static bool RunUntil(Func<bool> done, float frameLength = 1f / 30)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > 20)
                {
                    return false;
                }
                PlayerHost.Step(frameLength);
                Thread.Sleep(2);
            }
            return true;
        }
    }
}
