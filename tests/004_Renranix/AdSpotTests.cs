/*
 * Drives the SDK's manager, ad spots and asset pool frame by frame, using Frames.RunUntil and
 * PlayerHost.Run, against the Server, Platform and DataFolder that SdkTestBase exposes. Some tests
 * point RENRANIX_API_URL at a wrong path or a silent listener, so that session or asset requests
 * fail or hang. Others write extra spot JSON and asset files into DataFolder to add spots. Each
 * spot is a GameObject with an AdSpot component and a Generic child, which stays shown when no
 * branded asset loads. Assertions cover loading flags, the OnBrandedAssetLoaded event, where the
 * asset is placed and its bounds, and preloading results with their progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AdPlatform;
using Renranix;
using Renranix.Selvirio;
using Renranix.Statistics;
using UnityEngine;
using Xunit;

namespace Tests.Sdk
{
    [Collection("Player")]
    public class AdSpotTests : SdkTestBase
    {
        /// <summary>
        /// Places the spot at x = 3 with a Generic child under it, then sets the Uid after
        /// AddComponent. The bounds check in SpotShowsTheSampleAssetInItsVolume compares against
        /// this position.
        /// </summary>
        private static AdSpot CreateSpot(string uid, out GameObject generic)
        {
            var spotObject = new GameObject("AdSpot");
            spotObject.transform.position = new Vector3(3, 0, 0);
            generic = new GameObject("Generic");
            generic.transform.SetParent(spotObject.transform, false);
            var spot = spotObject.AddComponent<AdSpot>();
            spot.DataModel.Uid = uid;
            return spot;
        }

        [Fact]
        public void ManagerResolvesSessionAtStart()
        {
            var manager = RenranixManager.Instance;

            Assert.True(Frames.RunUntil(() => Resolver(manager).Resolved));
            var session = Resolver(manager).SessionInfo;
            Assert.Contains(session.Uid, Platform.Sessions);
            Assert.Equal(Server.DeveloperUid, session.DeveloperUid);
            Assert.False(string.IsNullOrEmpty(session.DeviceId));
            // statApiClient is private, so reflection reads it to check that the manager has
            // created it by the time the session resolves.
            Assert.NotNull(typeof(RenranixManager).GetField("statApiClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(manager));
        }

        [Fact]
        public void SessionIsAskedAgainAfterTheGivenDelay()
        {
            // The api/v0/ path makes the first session request fail, as the log shows; the correct
            // base URL is restored before the next attempt.
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.HostUrl + "api/v0/");
            var manager = RenranixManager.Instance;
            Assert.True(Frames.RunUntil(() => Log.Contains("Unable to create game session")));
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.BaseUrl);

            // After 4.5 s of game time the session is still unresolved, so the next attempt waits
            // longer than that; RunUntil then sees it resolve.
            PlayerHost.Run(4.5f);
            Assert.False(Resolver(manager).Resolved);
            Assert.True(Frames.RunUntil(() => Resolver(manager).Resolved));
        }

        [Fact]
        public void UrlsJoinBaseAndPathAtOneSlash()
        {
            // The leading slash of the path does not double the slash after the base URL, and {0}
            // is filled with the uid: "/spots/{0}/asset/" with "ab12" gives BaseUrl +
            // "spots/ab12/asset/".
            Assert.Equal(Platform.BaseUrl + "spots/ab12/asset/", RenranixNetApi.BuildUrlFor("/spots/{0}/asset/", "ab12"));
        }

        [Fact]
        public void SpotShowsTheSampleAssetInItsVolume()
        {
            var spot = CreateSpot(Server.SampleSpotUid, out var generic);
            AdSpot raised = null;
            spot.OnBrandedAssetLoaded += loaded => raised = loaded;

            Assert.True(Frames.RunUntil(() => spot.BrandedAssetLoaded));
            // The event passes the spot itself to its handler.
            Assert.Same(spot, raised);
            var asset = spot.Asset;
            Assert.Equal(SampleAssetUid, asset.AssetInfo.Uid);
            Assert.NotNull(asset.Icon);
            Assert.NotNull(asset.Image);
            // Once loaded, the asset object sits directly under the spot and is active, and the
            // Generic child is hidden. Its bounds, within 1e-4, form a unit box centred on the
            // spot.
            Assert.Same(spot.transform, asset.GameObject.transform.parent);
            Assert.True(asset.GameObject.activeInHierarchy);
            Assert.False(generic.activeSelf);
            Assert.True((spot.assetBounds.Center - spot.transform.position).magnitude < 1e-4f);
            Assert.True((spot.assetBounds.Size - Vector3.one).magnitude < 1e-4f);
        }

        [Fact]
        public void SpotShowsTheChildrenOfItsAsset()
        {
            var root = GameObject.CreatePrimitive(PrimitiveType.Cube);
            GameObject.CreatePrimitive(PrimitiveType.Cube).transform.SetParent(root.transform, false);
            // The asset file is a cube with a child cube, built by the ITBSOFileBuilder service
            // for Standalone. A spot JSON under a new uid names it as file_standalone.
            File.WriteAllBytes(Path.Combine(DataFolder, "files", "child.selvirio"), ServiceLocator.Instance.GetService<ITBSOFileBuilder>().CreateFromGameObject(root, global::Utils.Platform.Standalone));
            string uid = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(DataFolder, "spots", uid + ".json"), "{\"uid\": \"" + Guid.NewGuid() + "\", \"id\": 3, \"file_standalone\": \"files/child.selvirio\"}");
            var spot = CreateSpot(uid, out _);

            Assert.True(Frames.RunUntil(() => spot.BrandedAssetLoaded));
            // The child of the loaded object must also be active in the hierarchy, not only its
            // root.
            Assert.True(spot.Asset.GameObject.transform.GetChild(0).gameObject.activeInHierarchy);
        }

        [Fact]
        public void UnknownSpotKeepsGenericContentAndLogsThePlatformsError()
        {
            var spot = CreateSpot(Guid.NewGuid().ToString(), out var generic);

            // An unknown uid leaves BrandedAssetLoaded false and Asset pointing at the
            // still-active Generic child, and the platform's error text reaches the log.
            Assert.True(Frames.RunUntil(() => Log.Contains("generic content kept")));
            Assert.Contains("No assets for this spot.", Log);
            Assert.False(spot.BrandedAssetLoaded);
            Assert.Same(generic, spot.Asset.GameObject);
            Assert.True(generic.activeSelf);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SpotSeenWhileLoadingStopsOnlyWithInterruptLoadingOnSeen(bool interrupt)
        {
            // An API that takes requests and never answers keeps the asset loading.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Port 0 lets the system pick a free port; LocalEndpoint then holds the real one for
            // the URL.
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", "http://" + silent.LocalEndpoint + "/api/v1/");
            RenranixSDK.RenranixGameSettings.InterruptLoadingOnSeen = interrupt;
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var spot = CreateSpot(Server.SampleSpotUid, out _);
            // The tracker's render sees the spot's box in its ID colour.
            var box = spot.transform.Find("AdSpotBoundingBox:AdSpot").gameObject;
            var frame = new Texture2D(128, 64, TextureFormat.ARGB32, false);
            // 128 × 64 = 8192 pixels, all set to the colour GetIDColor gives for the bounding
            // box's instance ID.
            frame.SetPixels32(Enumerable.Repeat(RenranixStatisticsUtils.GetIDColor(box.GetInstanceID()), 128 * 64).ToArray());
            // Before any camera renders, the solid-colour frame is copied into that camera's
            // target texture.
            Camera.onPreRender += camera => Graphics.Blit(frame, camera.targetTexture);
            try
            {
                PlayerHost.Run(1);
                // With interrupt on, being seen stops the load and BrandedAssetLoading reads
                // false; with it off, the load is still pending after 1 s.
                Assert.Equal(!interrupt, spot.StatData.BrandedAssetLoading);
            }
            finally
            {
                // InterruptLoadingOnSeen is shared SDK state, so it is set back to true and the
                // listener stopped even when the assert fails.
                RenranixSDK.RenranixGameSettings.InterruptLoadingOnSeen = true;
                silent.Stop();
            }
        }

        [Fact]
        public void BrokenFileEndsInterruptedAsError()
        {
            bool? isError = null;
            // isError stays null until one of the two callbacks runs; the test requires the
            // failure callback, with its flag set to true.
            RenranixManager.Instance.AssetPool.GetAssetObjectForAdSpot(BrokenSpotUid)
                .Subscribe(asset => isError = false, (message, error) => isError = error);

            Assert.True(Frames.RunUntil(() => isError != null));
            Assert.True(isError);
        }

        [Fact]
        public void ObserverWithoutCompletionCallbackLeavesTheOthersNotified()
        {
            Asset loaded = null;
            var resource = RenranixManager.Instance.AssetPool.GetAssetObjectForAdSpot(Server.SampleSpotUid);
            // The first observer passes null for failure, and the second passes null for both
            // success and failure; the first must still receive the asset.
            resource.Subscribe(asset => loaded = asset, null);
            // One that only follows the progress.
            resource.Subscribe(null, null, progress => { });

            Assert.True(Frames.RunUntil(() => loaded != null));
        }

        [Fact]
        public void PreloadingReportsProgressAndCompletesWithTheAssetUids()
        {
            var progress = new List<float>();
            List<string> assetUids = null;
            RenranixSDK.AssetPool.CacheAssetsForAdSpots(new[] { Server.SampleSpotUid })
                .Subscribe(uids => assetUids = uids, (message, error) => { }, progress.Add);
            // Right after subscribing, the spot is not yet preloaded, because caching finishes
            // over later frames.
            Assert.False(RenranixSDK.AssetPool.IsAssetPreloaded(Server.SampleSpotUid));

            Assert.True(Frames.RunUntil(() => assetUids != null));
            Assert.Equal(new[] { SampleAssetUid }, assetUids);
            // The last progress value reported is 1.
            Assert.Equal(1f, progress.Last());
            Assert.True(RenranixSDK.AssetPool.IsAssetPreloaded(Server.SampleSpotUid));
        }

        [Theory]
        [InlineData("Main", true)]
        [InlineData("Other", false)]
        [InlineData(null, true)]
        public void SceneAndGamePreloadingReadSyncedSpots(string scene, bool sampleExpected)
        {
            // SyncedAdSpots ties each spot uid to a scene name, and only the sample spot has an
            // asset. So "Main" yields the sample asset and "Other" yields an empty list. With a
            // null scene the whole game is cached, which also yields only the sample asset.
            RenranixSDK.RenranixGameSettings.SyncedAdSpots = new[]
            {
                new SyncedAdSpotInfo { AdSpotUid = Server.SampleSpotUid, SceneInfo = new SceneInfo { Name = "Main" } },
                new SyncedAdSpotInfo { AdSpotUid = Guid.NewGuid().ToString(), SceneInfo = new SceneInfo { Name = "Other" } },
            };
            List<string> assetUids = null;
            var task = scene != null ? RenranixSDK.AssetPool.CacheAssetsForScene(scene) : RenranixSDK.AssetPool.CacheAssetsForGame();
            task.Subscribe(uids => assetUids = uids, (message, error) => { });

            Assert.True(Frames.RunUntil(() => assetUids != null));
            Assert.Equal(sampleExpected ? new[] { SampleAssetUid } : new string[0], assetUids);
        }
    }
}
