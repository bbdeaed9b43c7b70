/*
 * Sequencer event that stops the referenced sequence, moves its timeline to timeToSkipTo, then
 * calls UpdateSequencer with a zero delta so no extra time passes. Without a sequence it only logs
 * a warning.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("Stop and Skip sequencer")]
	[USequencerEvent("Sequence/Stop And Skip")]
	[USequencerEventHideDuration]
	public class USStopAndSkipToTimeSequenceEvent : USEventBase
	{
		#region Variables

		[SerializeField]
		USSequencer sequence;
		[SerializeField]
		float timeToSkipTo;
		#endregion

		public override void FireEvent()
		{
			if(!sequence)
			{
				Debug.LogWarning("No sequence for USstopSequenceEvent : " + name, this);
			}

			if(sequence)
			{
				sequence.Stop();
				sequence.SkipTimelineTo(timeToSkipTo);
				sequence.UpdateSequencer(0);
			}
		}

		public override void ProcessEvent(float deltaTime)
		{
		}
	}
}
