/*
 * Sequencer event that stops the assigned sequence when fired, or logs a warning when none is
 * assigned; it does nothing on later frames.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("stop uSequence")]
	[USequencerEvent("Sequence/Stop uSequence")]
	[USequencerEventHideDuration]
	public class USStopSequenceEvent : USEventBase
	{
		#region Variables

		public USSequencer sequence;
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
			}
		}

		public override void ProcessEvent(float deltaTime)
		{
		}
	}
}
