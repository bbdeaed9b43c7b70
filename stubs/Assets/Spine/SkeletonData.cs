// Stands in for Spine's skeleton data (Spine.SkeletonData, Animation, Event, EventData): the animations a
// skeleton has, each with its length and its events; the keys that pose bones are left out. A host or test
// describes the animations; one the data doesn't describe is taken as a new animation of no length and no
// events.
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public List<Animation> Animations = new List<Animation>();

        public Animation FindAnimation(string animationName)
        {
            return Animations.Find(a => a.Name == animationName);
        }

        internal Animation FindOrAddAnimation(string animationName)
        {
            Animation animation = FindAnimation(animationName);
            if (animation == null)
            {
                animation = new Animation(animationName, new List<Event>(), 0);
                Animations.Add(animation);
            }
            return animation;
        }
    }

    public class Animation
    {
        public Animation(string name, List<Event> events, float duration)
        {
            Name = name;
            Events = events;
            Duration = duration;
        }

        public string Name { get; private set; }

        public List<Event> Events { get; private set; }

        public float Duration { get; set; }
    }

    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }

        public float Time { get; private set; }

        public EventData Data { get; private set; }
    }

    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
