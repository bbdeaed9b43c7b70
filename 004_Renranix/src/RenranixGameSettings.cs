/*
 * A ScriptableObject that holds the game's serialized SDK settings and serves them through the
 * IRenranixGameSettings interface. Instance is lazy and cached in a static field. On first access
 * it loads the Resources asset named by RenranixSettingsAssetName, and if that asset is missing it
 * builds an in-memory object with default values. The property setters write the serialized fields
 * directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Renranix
{
	[HelpURL("http://docs.sdk.example/articles/terms/game_settings.html")]
	internal class RenranixGameSettings : ScriptableObject, IRenranixGameSettings
	{
		/// <summary>
		/// This field is public and not readonly, so changing it before the first Instance access
		/// changes which asset is loaded; once an instance is cached, changing it has no effect.
		/// </summary>
		public static string RenranixSettingsAssetName = "RenranixSettings";
		private static RenranixGameSettings instance;

		[SerializeField]
		private string gameUID = string.Empty;

		[SerializeField]
		private float gameScale = 1f;

		[SerializeField]
		private string gameVersion = "1.0";

		[SerializeField]
		private List<SyncedAdSpotInfo> syncedAdSpots = new List<SyncedAdSpotInfo>();

		[SerializeField]
		private bool useSmartTab = true;

		[SerializeField]
		private bool enabledOnStart = true;

		[SerializeField]
		private bool interruptLoadingOnSeen = true;

		public static IRenranixGameSettings Instance
		{
			get
			{
				if (instance != null)
					return instance;

				// The "as" cast yields null when no asset has that name or the asset is of another
				// type, so both cases fall through to creating a default instance.
				instance = Resources.Load(RenranixSettingsAssetName) as RenranixGameSettings;
				if (instance != null)
					return instance;

				// An instance created here is never saved as an asset, so values set on it live
				// only in memory.
				instance = CreateInstance<RenranixGameSettings>();
				instance.name = RenranixSettingsAssetName;

				return instance;
			}
		}

		public string GameUID
		{
			get { return gameUID; }
			set { gameUID = value; }
		}

		public float GameScale
		{
			get { return gameScale; }
			set { gameScale = value; }
		}

		public string GameVersion
		{
			get { return gameVersion; }
			set { gameVersion = value; }
		}

		public IEnumerable<SyncedAdSpotInfo> SyncedAdSpots
		{
			get { return syncedAdSpots; }
			// The setter copies the items into the existing serialized list instead of replacing
			// the reference.
			set
			{
				syncedAdSpots.Clear();
				syncedAdSpots.AddRange(value);
			}
		}

		public bool UseSmartTab
		{
			get { return useSmartTab; }
			set { useSmartTab = value; }
		}

		public bool EnabledOnStart
		{
			get { return enabledOnStart; }
			set { enabledOnStart = value; }
		}

		public bool InterruptLoadingOnSeen
		{
			get { return interruptLoadingOnSeen; }
			set { interruptLoadingOnSeen = value; }
		}
	}
}
