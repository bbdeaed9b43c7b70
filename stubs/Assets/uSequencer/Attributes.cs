// Stands in for uSequencer's editor attributes on events (USequencerFriendlyName, USequencerEvent,
// USequencerEventHideDuration): they only name and place an event in the editor.
using System;

namespace WellFired
{
    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerFriendlyNameAttribute : Attribute
    {
        public USequencerFriendlyNameAttribute(string friendlyName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerEventAttribute : Attribute
    {
        public USequencerEventAttribute(string eventPath)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class USequencerEventHideDurationAttribute : Attribute
    {
    }
}
