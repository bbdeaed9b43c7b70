/*
 * Lets the SDK load a branded asset for a sample spot against the test server. It then sends one
 * engagement and waits until both a viewability message and an engagement message have reached the
 * broker.
 */
using System.Linq;
using AdPlatform;
using Renranix;
using UnityEngine;
using Xunit;

namespace Tests.Sdk
{
    [Collection("Player")]
    public class StatisticsJoinTests : SdkTestBase
    {
        /// <summary>
        /// Counts under the lock on the broker's message list, so the read does not overlap other
        /// code holding that lock.
        /// </summary>
        private static int Count(string topic)
        {
            lock (Broker.Messages)
            {
                return Broker.Messages.Count(message => message.Topic == topic);
            }
        }

        [Fact]
        public void ViewabilityAndEngagementReachTheBroker()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var spotObject = new GameObject("AdSpot");
            var spot = spotObject.AddComponent<AdSpot>();
            spot.DataModel.Uid = Server.SampleSpotUid;
            var manager = RenranixManager.Instance;
            Assert.True(Frames.RunUntil(() => spot.BrandedAssetLoaded && Resolver(manager).Resolved));
            // The counts are taken once the spot is ready, so only messages arriving after this
            // point can end the wait.
            int viewability = Count("viewability");
            int engagement = Count("engagement");

            manager.SendEngagementData(spot.Asset.AssetInfo, "smarttab", 3);

            Assert.True(Frames.RunUntil(() => Count("viewability") > viewability && Count("engagement") > engagement));
        }
    }
}
