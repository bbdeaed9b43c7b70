// Stands in for uSequencer's sequence (WellFired.USSequencer): a timeline of the events (USEventBase) on the
// objects below it, played on the player loop: an event fires once when the running time reaches its
// FireTime and is processed while its Duration lasts; play stops at the sequence's Duration.
using System.Collections.Generic;
using UnityEngine;

namespace WellFired
{
    public class USSequencer : MonoBehaviour
    {
        public float Duration = 10f;

        private readonly HashSet<USEventBase> fired = new HashSet<USEventBase>();
        private int moves;

        public float RunningTime { get; private set; }

        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
        }

        /// <summary>Stops play and rewinds to 0.</summary>
        public void Stop()
        {
            IsPlaying = false;
            MoveTo(0);
        }

        public void SetPlaybackTime(float time)
        {
            MoveTo(time);
        }

        /// <summary>Moves to the time; the events before it are skipped, not fired.</summary>
        public void SkipTimelineTo(float time)
        {
            MoveTo(time);
        }

        /// <summary>Moves the running time on and fires the events it reaches.</summary>
        public void UpdateSequencer(float deltaTime)
        {
            RunningTime += deltaTime;
            int at = moves;
            foreach (USEventBase e in GetComponentsInChildren<USEventBase>())
            {
                if (!fired.Contains(e) && RunningTime >= e.FireTime)
                {
                    fired.Add(e);
                    e.FireEvent();
                }
                if (moves != at)
                {
                    return;
                }
                if (fired.Contains(e) && RunningTime <= e.FireTime + e.Duration)
                {
                    e.ProcessEvent(RunningTime - e.FireTime);
                }
                if (moves != at)
                {
                    return;
                }
            }
            if (RunningTime >= Duration)
            {
                RunningTime = Duration;
                IsPlaying = false;
            }
        }

        private void MoveTo(float time)
        {
            moves++;
            RunningTime = time;
            fired.Clear();
            foreach (USEventBase e in GetComponentsInChildren<USEventBase>())
            {
                if (e.FireTime < time)
                {
                    fired.Add(e);
                }
            }
        }

        private void Update()
        {
            if (IsPlaying)
            {
                UpdateSequencer(Time.deltaTime);
            }
        }
    }
}
