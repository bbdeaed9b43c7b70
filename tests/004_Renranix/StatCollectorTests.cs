/*
 * Runs ad spots through the player loop with a main camera, feeding the camera processor frames
 * painted by the test. It then checks the viewability statistics the collector builds and the
 * messages the client sends to the broker. Paint is hooked on Camera.onPreRender and acts for any
 * camera with a target texture. It fills part of the tracked object's on-screen box with the
 * colour read from that object's material, so the processor sees a known share of it. Before
 * running the player, each test chooses what is seen through paintedObject, colorProperty and
 * paintedShare; StatBroker records what arrives on the viewability topic.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Renranix;
using Renranix.Statistics;
using Tests.Sdk;
using UnityEngine;
using Xunit;

namespace Tests.Renranix
{
    /// <summary>
    /// Ad spots in a stand-in scene with a main camera; the manager that the spots bring up owns
    /// the camera processor. The test hands the processor's camera its frames: the left part of a
    /// tracked object, as the camera sees it, in the object's ID colour.
    /// </summary>
    [Collection("Player")]
    public class StatCollectorTests : SdkTestBase
    {
        private readonly StatBroker stat = new StatBroker();
        /// <summary>
        /// Name of the scene object whose box is painted; while it is null, Paint leaves the frames
        /// untouched and nothing is seen.
        /// </summary>
        private string paintedObject;
        /// <summary>
        /// Material property holding the ID colour to paint with; it must be set whenever
        /// paintedObject is.
        /// </summary>
        private string colorProperty;
        /// <summary>
        /// Fraction of the box width painted from its left edge; 0.5 makes the tracked object half
        /// visible.
        /// </summary>
        private float paintedShare = 0.5f;
        /// <summary>
        /// Pixels painted in the latest frame, compared with the collector's area share.
        /// </summary>
        private int paintedPixels;

        public StatCollectorTests()
        {
            // The platform answers no API call here: the session stays unresolved and the spots keep
            // their own content, so only the test's client sends.
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.HostUrl + "api/v0/");
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            // Paint runs before every camera renders; cameras without a target texture are passed
            // over inside it.
            Camera.onPreRender += Paint;
        }

        public override void Dispose()
        {
            base.Dispose();
            stat.Dispose();
        }

        /// <summary>
        /// Places a spot eight units along z, shifted sideways by x, with a cube of size 5 as its
        /// content. The uid is set after the AdSpot component is added.
        /// </summary>
        private static AdSpot CreateSpot(string name = "Content", string uid = StatBroker.SpotUid, float x = 0)
        {
            var spotObject = new GameObject("AdSpot");
            spotObject.transform.position = new Vector3(x, 0, 8);
            var content = GameObject.CreatePrimitive(PrimitiveType.Cube);
            content.name = name;
            content.transform.SetParent(spotObject.transform, false);
            content.transform.localScale = Vector3.one * 5;
            var spot = spotObject.AddComponent<AdSpot>();
            spot.DataModel.Uid = uid;
            return spot;
        }

        private void Paint(Camera camera)
        {
            var target = camera.targetTexture;
            var tracked = paintedObject == null ? null : GameObject.Find(paintedObject);
            if (target == null || tracked == null)
            {
                return;
            }

            Color32 color = tracked.GetComponent<Renderer>().material.GetColor(colorProperty);
            var min = new Vector2(float.MaxValue, float.MaxValue);
            var max = new Vector2(float.MinValue, float.MinValue);
            // The eight corners of a unit cube centred on the origin, chosen by the three low bits
            // of i, are taken into world space and projected. Their min and max give the object's
            // box in viewport coordinates.
            for (var i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
                Vector2 point = camera.WorldToViewportPoint(tracked.transform.TransformPoint(corner));
                min = Vector2.Min(min, point);
                max = Vector2.Max(max, point);
            }

            // Worked: a box from u 0.25 to 0.75 with share 0.5 gives right 0.5. In a 128-wide
            // frame, pixels whose centres fall in [0.25, 0.5) are x 32 to 63, which is 32 columns.
            var right = min.x + (max.x - min.x) * paintedShare;
            // Pixels outside the box keep the default Color32, with all channels zero.
            var pixels = new Color32[target.width * target.height];
            paintedPixels = 0;
            for (var y = 0; y < target.height; y++)
            {
                for (var x = 0; x < target.width; x++)
                {
                    var u = (x + 0.5f) / target.width;
                    var v = (y + 0.5f) / target.height;
                    if (u >= min.x && u < right && v >= min.y && v < max.y)
                    {
                        pixels[y * target.width + x] = color;
                        paintedPixels++;
                    }
                }
            }

            var frame = new Texture2D(target.width, target.height, TextureFormat.ARGB32, false);
            frame.SetPixels32(pixels);
            frame.Apply();
            // The painted array is uploaded to a texture and copied into the camera's target
            // texture.
            Graphics.Blit(frame, target);
        }

        [Fact]
        public void ViewabilityOfAHalfSeenSpotReachesTheBrokerEveryFiveSeconds()
        {
            var spot = CreateSpot();
            // In view beside the first, but never in the frames.
            var unseen = CreateSpot("Unseen", "5d6648c9-8c7b-4d63-9965-4d75edc6c406", 10);
            // The collector is a private field of the manager, read by reflection so the test can
            // hook its report event.
            var collector = (RenranixStatCollector)typeof(RenranixManager)
                .GetField("statCollector", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RenranixManager.Instance);
            var sendTimes = new List<float>();
            // Each report sends one viewability message per spot, so two reports make four
            // messages.
            collector.OnStatDataReadyForSending += () =>
            {
                sendTimes.Add(Time.time);
                stat.Client.Send(StatApiBridge.CreateViewabilityData(spot, StatBroker.Session));
                stat.Client.Send(StatApiBridge.CreateViewabilityData(unseen, StatBroker.Session));
            };
            paintedObject = "SOBoundingBox:Content";
            colorProperty = "_ObjIDColor";

            // 10.6 seconds of player time holds two five-second reports, at about 5 and about 10
            // seconds.
            PlayerHost.Run(10.6f);

            Assert.Equal(2, sendTimes.Count);
            Assert.InRange(sendTimes[0], 5f, 5.5f);
            Assert.InRange(sendTimes[1], 10f, 10.5f);
            var data = spot.StatData;
            // The area share is the painted pixel count over the 128 by 64 frame, checked to five
            // decimal places.
            Assert.Equal(paintedPixels / (128f * 64f), data.CurrentAreaBoxPixels, 5);
            Assert.InRange(data.CurrentVisiblePart, 0.45f, 0.55f);
            // The spot is seen from its first frames, so its time visible is close to the whole
            // run, and its time in the centre matches it exactly.
            Assert.InRange(data.TimeVisible, 9.5f, 10.5f);
            Assert.True(data.IsInCenter);
            Assert.Equal(data.TimeVisible, data.TimeInCenter);
            // Half the box is painted throughout, so the average sits near half the area share.
            Assert.InRange(data.AverageViewability, 0.45f * data.CurrentAreaBoxPixels, 0.55f * data.CurrentAreaBoxPixels);
            Assert.Equal(0, unseen.StatData.TimeVisible);
            Assert.False(unseen.StatData.IsInCenter);
            // Waits for all four sends to finish before reading the topic.
            var maps = stat.Received("viewability", 4);
            Assert.Equal(4, maps.Count);
            foreach (var map in maps)
            {
                // Messages are told apart by spot uid; the unseen spot must report zero.
                var seen = (string)map["spot"] == StatBroker.SpotUid;
                // Each message carries the period that has just ended: its viewability and length.
                Assert.Equal(seen ? (long)(data.AverageViewability * 100) : 0, Convert.ToInt64(map["viewability"]));
                // tick_size must lie between 4900 and 5500, around the five-second period.
                Assert.InRange(Convert.ToInt64(map["tick_size"]), 4900L, 5500L);
                Assert.Equal(StatBroker.SessionUid, map["session"]);
                // Generic content has no asset of the platform.
                Assert.Null(map["asset"]);
                Assert.Equal(true, map["generic"]);
            }
        }

        [Fact]
        public void TimeVisibleOfACollectorMadeAfterTheGameStartedCountsFromItsStart()
        {
            // Three seconds pass before the spot and its statistics exist.
            PlayerHost.Run(3f);
            var spot = CreateSpot();
            paintedObject = "SOBoundingBox:Content";
            colorProperty = "_ObjIDColor";

            PlayerHost.Run(2.6f);

            // Counted from the game start, the time would reach 5.6; the lower bound allows for
            // the frames before the spot is first seen.
            Assert.InRange(spot.StatData.TimeVisible, 1.5f, 2.6f);
        }

        [Theory]
        [InlineData("AdSpotBoundingBox:AdSpot")]
        [InlineData("Content")]
        public void TrackerCallsOnBecameVisibleOnceThenForgetsTheSpot(string seenObject)
        {
            var spot = CreateSpot();
            // The program's tracker, with the test's callback in place of the spot's own.
            var tracker = RenranixManager.Instance.AdSpotVisibilityTracker;
            tracker.UnRegisterAdSpot(spot);
            var seen = 0;
            tracker.RegisterAdSpot(spot, () => seen++);
            // The tracker is painted with the spot ID colour, not the object ID colour the
            // statistics tests use.
            colorProperty = "_AdSpotIDColor";

            // paintedObject is still null, so the frames are empty and the spot is not seen.
            PlayerHost.Run(1f);
            Assert.Equal(0, seen);

            paintedObject = seenObject;
            // Two seconds of frames show the spot, yet the callback runs only once.
            PlayerHost.Run(2f);
            Assert.Equal(1, seen);

            // Forgotten: registering again is not a repeat, and the spot is seen anew.
            tracker.RegisterAdSpot(spot, () => seen++);
            PlayerHost.Run(1f);
            Assert.Equal(2, seen);
        }
    }
}
