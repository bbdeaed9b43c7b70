/*
 * Holds the manager's statistics transport. InitPackages runs from OnSessionResolved and builds
 * the StatApiClient from the producer settings in SDKConfig plus player and platform data.
 * SendStatisticData is attached to the stat collector's OnStatDataReadyForSending event in Awake.
 * On each tick it sends one viewability message per ad spot that has an asset.
 */
using System;
using System.Collections.Generic;
using Renranix.StatApi.Client;
using Renranix.StatApi.Models;
using Newtonsoft.Json;
using Renranix.Kafka.Produce;
using UnityEngine;
using Renranix.Logging;
using Utils;
using Renranix.Statistics;
using StatCollector = Renranix.Statistics.RenranixStatCollector;
using Renranix.API.Model;
using Renranix.StatApi;

namespace Renranix
{
	internal partial class RenranixManager
    {
        #region session info

        private StatApiClient statApiClient;
		private CameraProcessor cameraProcessor;

		private StatCollector statCollector;

		internal IAdSpotVisibilityTracker AdSpotVisibilityTracker
		{
			get { return adSpotTracker; }
		}

		private GameSessionResolver gameSessionResolver;

		#endregion

		#region private methods

		private void InitPackages(SessionInfo gameSession)
		{
			// The server list and client id come from SDKConfig, not from the game settings asset.
			var producerSettings = new ProducerSettings();
            producerSettings.Bootstrap.Servers.AddRange(SDKConfig.KafkaServers);
            producerSettings.ClientId = SDKConfig.KafkaClientId;

			// Only the first character is kept, lowercased, so "Male" becomes 'm'. A null or empty
			// Sex gives null.
			var sex = string.IsNullOrEmpty(gameSession.Sex) ? (char?)null : char.ToLower(gameSession.Sex[0]);
            // Create StatApi client
            statApiClient = new StatApiClient(producerSettings, new StaticData
			{
				Age = gameSession.Age != null ? (byte?) gameSession.Age.Value : null,
				Browser = null,
				BrowserVer = null,
				Country = gameSession.Country == string.Empty ? null : gameSession.Country,
				Mobile = PlatformInfo.IsMobilePlatform(),
				Os = PlatformInfo.OsShortName(),
				OsVer = SystemInfo.operatingSystem,
				Sex = sex,
				Game = RenranixGameSettings.Instance.GameUID.ConvertToGuid(),
				Developer = gameSession.DeveloperUid.ConvertToGuid(),
				DeviceId = gameSession.DeviceId,
				Version = RenranixGameSettings.Instance.GameVersion
			});
		}

		private void SendStatisticData()
		{
			// Ticks that fire before the session resolves or before InitPackages runs are dropped.
			// The collector has already restarted the periods, so that data is not sent later.
			if (statApiClient == null) return;
			if (!gameSessionResolver.Resolved) return;
            foreach (AdSpot spot in AdSpots)
            {
                // do not sent statistick if the spot has empty asset
                if (spot.Asset.IsEmpty) continue;

                // These values belong to the period that just finished, because the collector
                // calls StartNewPeriod before raising the event.
                logger.Log(LogTag.CreateSessionInfo, "--- Average Viewability (" + spot.name + "): " + spot.StatData.AverageViewability + "       visible during: " + spot.StatData.TimeVisible + " sec.");

                // Each spot has its own try block, so one failing send is logged and the remaining
                // spots are still sent.
                try
                {
                    statApiClient.Send(StatApiBridge.CreateViewabilityData(spot, gameSessionResolver.SessionInfo));
                }
                catch (Exception e)
                {
                    logger.LogException(e);
                }
            }
            
		}

		#endregion
	}
}
