/*
 * Coordinates the SDK's ad spots. Spots register and unregister here, which keeps the spot list,
 * the stat collector and the SmartTab in step. RegisterAdSpot hooks each spot's
 * OnBrandedAssetLoaded event so a loaded asset is requested from the AssetPool and added to the
 * SmartTab. SendEngagementData is the outgoing path for user actions on an asset, while Update
 * (via UpdateUI) pushes each spot's StatData into its RenranixObjectUI every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renranix.Ui;
using Renranix.Statistics;
using UnityEngine;

using StatCollector = Renranix.Statistics.RenranixStatCollector;

namespace Renranix
{
	/// <summary>
	/// Entry point and coordinator of SDK main actions.
	/// </summary>
	[AddComponentMenu("")]
	internal partial class RenranixManager : global::Utils.MonoBehaviourSingleton<RenranixManager, Renranix.Logging.LoggerFactory>
	{
		private IAdSpotVisibilityTracker adSpotTracker = null;

		private List<AdSpot> adSpots = new List<AdSpot>();

		public IRenranixGameSettings Settings
		{
			get { return RenranixGameSettings.Instance; }
		}

		public SmartTab SmartTab
		{
			get; private set;
		}

		public AssetPool AssetPool
		{
			get; private set;
		}
		
		public List<AdSpot> AdSpots
		{
			get { return adSpots; }
		}

		public ICameraProcessor CamProcessor
		{
			get { return cameraProcessor; }	
		}

		#region engagement data

		/// <summary>
		/// This has the same guards as SendStatisticData, so engagement that happens before the
		/// session resolves is dropped silently.
		/// </summary>
		public void SendEngagementData(Renranix.API.Model.AssetInfo assetInfo, string action, int duration)
		{
			if (statApiClient == null) return;
			if (!gameSessionResolver.Resolved) return;

			logger.LogFormat(LogTag.CreateSessionInfo, LogType.Log, "--- Engagement action: {0}, Asset: {1} ({2})",
				action, assetInfo.Title, assetInfo.Uid);

			// If the asset maps to no spot, First throws, the error is logged, and the message is
			// still sent with Guid.Empty as the spot id.
			var adSpotUid = Guid.Empty;
			try
			{
				adSpotUid = this.AssetPool.GetSpotsByAsset(assetInfo).First();
			}
			catch (Exception e)
			{
				logger.LogError(LogTag.Engagement, "Unable to resolve AdSpotUid for engagement message" + e.Message);
			}

			try
			{
				statApiClient.Send(StatApiBridge.CreateEngagementData(assetInfo, adSpotUid, gameSessionResolver.SessionInfo, action, duration));
			}
			catch (Exception e)
			{
				logger.LogException(e);
			}
		}

		#endregion

		private void UpdateUI()
		{
			foreach (AdSpot a in AdSpots)
			{
				RenranixObjectUI ui = a.GetComponent<RenranixObjectUI>();
				if (ui != null)
				{
					ui.SetData(a.StatData);
				}
			}
		}

		public void RegisterAdSpot(AdSpot adSpot)
		{
			// The Contains check stops duplicates in the list. statCollector.RegisterAdSpot
			// separately ignores duplicates and spots whose asset is empty.
			if(!adSpots.Contains(adSpot))
			{
				adSpots.Add(adSpot);
			}

			// register adSpot for stat collection
			statCollector.RegisterAdSpot(adSpot);

			adSpot.OnBrandedAssetLoaded += AdAssetToSmartTab;
			// The direct call covers a spot whose branded asset finished loading before it was
			// registered.
			AdAssetToSmartTab(adSpot);
		}

		#region smart tab population

		private void AdAssetToSmartTab(AdSpot adSpot)
		{
			// SmartTab stays null until the session resolves with UseSmartTab on.
			// OnSessionResolved then replays this method for every spot in the list.
			if (this.SmartTab == null) return;
			if (!adSpot.BrandedAssetLoaded) return;

			this.AssetPool.RequestObject(adSpot.Asset.AssetInfo).Subscribe(asset => this.SmartTab.AddAsset(asset), null);
		}

#endregion

		/// <summary>
		/// This reverses RegisterAdSpot: it detaches the spot from the collector and the tracker,
		/// drops the event handler, then removes the spot from the list.
		/// </summary>
		public void UnRegisterAdSpot(AdSpot adSpot)
		{
			// stop registration of desabled object
			statCollector.UnRegisterAdSpot(adSpot);

			// delete ui for ads
			adSpotTracker.UnRegisterAdSpot(adSpot);

			adSpot.OnBrandedAssetLoaded -= AdAssetToSmartTab;
			adSpots.Remove(adSpot);
		}

		private static ILogger logger = Renranix.Logging.LoggerFactory.Get(typeof(RenranixManager));
	}
}
