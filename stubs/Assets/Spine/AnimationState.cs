// Stands in for Spine's runtime animation state (Spine.AnimationState): tracks of entries set or queued by
// name, advanced by their SkeletonAnimation on the player loop; raises Start, End, Complete and the
// animation's own events as their times pass. Nothing is drawn or posed.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        internal AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Internal in this stub, where Spine's AnimationState exposes GetCurrent publicly.
        /// </summary>
        internal TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Plays the animation on the track now, ending what it played and dropping what was queued.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // An unknown name is added as a new animation here, where Spine's SetAnimation throws
            // ArgumentException for an animation the skeleton data lacks.
            TrackEntry entry = new TrackEntry(data.FindOrAddAnimation(animationName), loop);
            SetCurrent(trackIndex, entry);
            return entry;
        }

        /// <summary>
        /// Queues the animation after the track's last entry (a delay of 0 or less: when that entry ends its
        /// loop); on an empty track it plays now.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            // As in SetAnimation, an unknown name is added instead of throwing.
            TrackEntry entry = new TrackEntry(data.FindOrAddAnimation(animationName), loop);
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                return entry;
            }
            while (last.next != null)
            {
                last = last.next;
            }
            if (delay <= 0)
            {
                float duration = last.Animation.Duration;
                if (duration != 0)
                {
                    delay += last.Loop ? duration * (1 + (int)(last.trackTime / duration)) : System.Math.Max(duration, last.trackTime);
                }
                else
                {
                    delay = last.trackTime;
                }
            }
            entry.delay = delay;
            last.next = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            TrackEntry current = GetCurrent(trackIndex);
            if (current == null)
            {
                return;
            }
            tracks[trackIndex] = null;
            current.next = null;
            if (End != null)
            {
                End(current);
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                ClearTrack(i);
            }
        }

        private void SetCurrent(int trackIndex, TrackEntry entry)
        {
            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            TrackEntry old = tracks[trackIndex];
            tracks[trackIndex] = entry;
            if (old != null)
            {
                old.next = null;
                if (End != null)
                {
                    End(old);
                }
            }
            if (Start != null)
            {
                Start(entry);
            }
        }

        /// <summary>Advances every track by the skeleton's scaled time, times each entry's timeScale.</summary>
        internal void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null)
                {
                    continue;
                }
                float last = entry.trackTime;
                entry.trackTime += delta * entry.timeScale;
                QueueEvents(entry, last, entry.trackTime);
                if (tracks[i] != entry)
                {
                    continue;
                }
                TrackEntry next = entry.next;
                if (next != null && entry.trackTime >= next.delay)
                {
                    next.trackTime = (entry.trackTime - next.delay) / (entry.timeScale == 0 ? 1 : entry.timeScale) * next.timeScale;
                    SetCurrent(i, next);
                }
            }
        }

        private void QueueEvents(TrackEntry entry, float from, float to)
        {
            Animation animation = entry.Animation;
            float duration = animation.Duration;
            foreach (Event e in animation.Events)
            {
                if (Crossed(e.Time, from, to, duration, entry.Loop) && Event != null)
                {
                    Event(entry, e);
                    if (GetCurrentIndex(entry) < 0)
                    {
                        return;
                    }
                }
            }
            if (duration > 0 && Crossed(duration, from, to, duration, entry.Loop) && Complete != null)
            {
                Complete(entry);
            }
        }

        private int GetCurrentIndex(TrackEntry entry)
        {
            return tracks.IndexOf(entry);
        }

        private static bool Crossed(float time, float from, float to, float duration, bool loop)
        {
            if (!loop || duration <= 0)
            {
                return from < time && to >= time || from == 0 && time == 0 && to > 0;
            }
            // On a loop, each pass crosses the key once more.
            int before = (int)System.Math.Floor((from - time) / duration);
            int after = (int)System.Math.Floor((to - time) / duration);
            return after > before || from == 0 && time == 0 && to > 0;
        }
    }

    public class TrackEntry
    {
        public float timeScale = 1f;

        internal float trackTime;
        internal float delay;
        internal TrackEntry next;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            Loop = loop;
        }

        public Animation Animation { get; private set; }

        public bool Loop { get; private set; }
    }
}
