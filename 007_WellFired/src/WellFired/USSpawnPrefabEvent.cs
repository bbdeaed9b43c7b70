/*
 * Sequencer event that instantiates a prefab once when fired, at the spawn transform's position
 * and rotation, or at the world origin with no rotation when no transform is set. With no prefab
 * it only logs a message, and the spawned object is neither stored nor parented.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerFriendlyName("Spawn Prefab")]
	[USequencerEvent("Spawn/Spawn Prefab")]
	[USequencerEventHideDuration]
	public class USSpawnPrefabEvent : USEventBase
	{
		#region Variables
		public GameObject spawnPrefab;
		public Transform spawnTransform;
		#endregion

		public override void FireEvent()
		{
			if(!spawnPrefab)
			{
				Debug.Log("Attempting to spawn a prefab, but you haven't given a prefab to the event from USSpawnPrefabEvent::FireEvent");
				return;
			}
			
			if(spawnTransform)
			{
				GameObject.Instantiate(spawnPrefab, spawnTransform.position, spawnTransform.rotation);
			}
			else
			{
				GameObject.Instantiate(spawnPrefab, Vector3.zero, Quaternion.identity);
			}
		}

		public override void ProcessEvent(float deltaTime)
		{
		}
	}
}
