// Stands in for uSequencer's event base (WellFired.USEventBase): an event on a sequence's timeline, fired at
// FireTime and processed for Duration seconds.
using UnityEngine;

namespace WellFired
{
    public abstract class USEventBase : MonoBehaviour
    {
        public float FireTime;
        public float Duration;

        public abstract void FireEvent();

        public abstract void ProcessEvent(float runningTime);
    }
}
