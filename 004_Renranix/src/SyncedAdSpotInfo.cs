/*
 * A serializable pair of an ad spot UID and its SceneInfo, stored in the settings asset's
 * syncedAdSpots list.
 */
using System;
using UnityEngine;

namespace Renranix
{
	[Serializable, global::Utils.ExcludeFromDocs]
	public struct SyncedAdSpotInfo
	{
		[SerializeField]
		private string adSpotUid;
		
		[SerializeField]
		private SceneInfo sceneInfo;
	
		public string AdSpotUid
		{
			get { return adSpotUid; }
			set { adSpotUid = value; }
		}

		public SceneInfo SceneInfo
		{
			get { return sceneInfo; }
			set { sceneInfo = value; }
		}
	}
}
