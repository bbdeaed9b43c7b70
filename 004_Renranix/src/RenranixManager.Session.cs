using UnityEngine;
using System.IO;
using Renranix.Logging;
using UnityEngine.SceneManagement;
using Renranix.Statistics;
using Renranix.Ui;

namespace Renranix
{
	internal partial class RenranixManager
	{
		private void Awake()
		{
			// Prepare instances
			this.AssetPool = new AssetPool(this);

			// Resolve session before creating the statistics client
			this.gameSessionResolver = new GameSessionResolver(this, OnSessionResolved, 5f);
			// Creat camera processor
			this.cameraProcessor = CameraProcessor.Create(this.transform);

			// create adSpot visibility tracker
			adSpotTracker = new AdSpotTracker(this.transform, cameraProcessor);

			// create stat collector
			statCollector = new RenranixStatCollector(this.transform, cameraProcessor);
			statCollector.OnStatDataReadyForSending += SendStatisticData;

			//Init UI
			GameObject ui = RenranixCanvas.Instance;

			ui.transform.SetParent(this.transform);
		}

		private void OnSessionResolved()
		{
			// Init statistics client
			InitPackages(this.gameSessionResolver.SessionInfo);

			if (RenranixGameSettings.Instance.UseSmartTab)
			{
				this.SmartTab = Renranix.SmartTab.Create(this.transform, this.gameSessionResolver.SessionInfo, RenranixGameSettings.Instance.EnabledOnStart);
				// Spots that loaded their assets before the session was resolved are handed on now.
				adSpots.ForEach(AdAssetToSmartTab);
			}
		}

		protected override void OnDestroy()
		{
			// Unsubscribes so that the collector's send event no longer reaches a destroyed
			// manager.
			if (statCollector != null)
			{
				statCollector.OnStatDataReadyForSending -= SendStatisticData;
			}

			base.OnDestroy();
		}

		private void Update()
		{
			UpdateUI();
		}
	}
}
