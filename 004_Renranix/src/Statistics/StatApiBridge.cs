/*
 * Builds statistics payloads from ad spot, asset and session data: viewability records per ad spot
 * and engagement records per asset action. Both share a base filler that stamps the asset,
 * advertiser, campaign and session GUIDs, the IP address and the current UTC time.
 */
using System;
using Renranix.API.Model;
using Renranix.Logging;
using Renranix.Statistics.Loggers;
using Renranix.StatApi.Models;
using UnityEngine;
using Utils;

namespace Renranix.Statistics
{
    internal static class StatApiBridge
    {
        private static readonly ILogger logger = LoggerFactory.Get(typeof(StatApiBridge));

        /// <summary>
        /// Runs the asset overload first, which sets Generic to false, then overwrites Generic, so
        /// Generic is true exactly when no branded asset is loaded; swapping the order would lose
        /// that.
        /// </summary>
        private static void FillBaseStatisticalData(BaseData baseData, AdSpot adSpot, SessionInfo sessionInfo)
        {
            FillBaseStatisticalData(baseData, adSpot.Asset.AssetInfo, sessionInfo);
            baseData.Spot = adSpot.DataModel.Uid.ConvertToGuid();
            baseData.Generic = !adSpot.BrandedAssetLoaded;
        }

        private static void FillBaseStatisticalData(BaseData baseData, AssetInfo assetInfo, SessionInfo sessionInfo)
        {
            baseData.Asset = assetInfo.Uid.ConvertToGuid();
            baseData.Advertiser = assetInfo.AdvertiserUid.ConvertToGuid();
            baseData.Campaign = assetInfo.CampaignUid.ConvertToGuid();
            baseData.Created = DateTime.UtcNow;
            baseData.IpAddr = sessionInfo.IpAddr;
            baseData.Session = sessionInfo.Uid.ConvertToGuid();
            baseData.Generic = false;
        }
        
        public static ViewabilityData CreateViewabilityData(AdSpot adSpot, SessionInfo sessionInfo)
        {
            var viewabilityData = new ViewabilityData();
            // Truncates toward zero, e.g. 0.873 becomes 87; a value of 1.2 becomes 120 and is
            // capped to 100 with a warning.
            var viewabilityPercents = ConvertToPercents(adSpot.StatData.AverageViewability);
            if (viewabilityPercents > 100)
            {
                viewabilityPercents = 100;
                logger.LogFormat(LogTag.None, LogType.Warning, "Viewabilty more than 100. AdSpot: {0}", adSpot.DataModel.Uid);
            }
            
            FillBaseStatisticalData(viewabilityData, adSpot, sessionInfo);
            viewabilityData.Viewability = viewabilityPercents;
            // The period duration is scaled by 1000 and truncated, e.g. 0.25 becomes 250.
            viewabilityData.TickSize = (uint) (adSpot.StatData.PeriodDuration * 1000);
            return viewabilityData;
        }

        public static EngagementData CreateEngagementData(AssetInfo assetInfo, Guid adSpotUid, SessionInfo sessionInfo, 
            string engagementAction, 
            int duration)
        {
            var engagementData = new EngagementData();
            // Generic stays false here, because this overload never overwrites it and the spot
            // GUID is passed in directly.
            FillBaseStatisticalData(engagementData, assetInfo, sessionInfo);
            engagementData.Spot = adSpotUid;
            engagementData.Action = engagementAction;
            engagementData.Duration = duration;           
            return engagementData;
        }

        private static int ConvertToPercents(float normalizedValue)
        {
            return (int) (normalizedValue * 100);
        }
    }
}
