/*
 * Sequencer event that, in play mode only, sends the named action as a Unity message to the
 * receiver object. When no receiver is set it logs a warning instead, and it does no per-frame
 * processing.
 */
using UnityEngine;

namespace WellFired
{
[USequencerFriendlyName("Send Message")]
[USequencerEvent("Signal/Send Message")]
[USequencerEventHideDuration]
	public class USSendMessageEvent : USEventBase
	{
		public GameObject receiver = null;

		public string action = "OnSignal";

		public override void FireEvent()
		{
			if(!Application.isPlaying)
				return;
			
			if(receiver)
			{
				receiver.SendMessage(action);
			}
			else
			{
				Debug.LogWarning(string.Format("No receiver of signal \"{0}\" on object {1} ({2})", action, name, GetType().Name), this);
			}
		}

		public override void ProcessEvent(float deltaTime)
		{
		}
	}
}
