/*
 * Drives the SmartTab through pointer events and checks what it shows and sends. A static
 * constructor writes a second spot whose asset has a video, so tests can mix it with the sample
 * spot. TabWith makes one AdSpot per uid and waits, through WaitForTab and the Content property,
 * until the tab's list has a preview for each distinct uid. The Content getter also stores the
 * current SmartTab in the tab field that Find and Label read, so either it or an explicit
 * assignment must come before them. Tests cover opening and closing, the 2D, 3D and video views,
 * coupon saving with its message panel, the store and where-to-buy links, and the engagement
 * messages the broker receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AdPlatform;
using Renranix;
using Renranix.Selvirio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// The SmartTab that the manager makes from the prefab in Resources, driven through its UI as
    /// a player would, against the ad platform and broker stand-ins.
    /// </summary>
    [Collection("Player")]
    public class SmartTabTests : SdkTestBase
    {
        private const string VideoSpotUid = "6f1d2c3b-4a59-4e68-8d7c-9b0a1f2e3d4c";
        private const string VideoAssetUid = "e3b1a2c4-5d6f-4a7b-8c9d-0e1f2a3b4c5d";
        /// <summary>
        /// The message label's text after a successful save; tests wait for it instead of checking
        /// at once.
        /// </summary>
        private const string CouponSaved = "Coupon saved to My coupons in the Renranix App";

        private SmartTab tab;

        static SmartTabTests()
        {
            // The file is named after the spot uid, while its JSON uid is the asset uid, so this
            // spot's preview is found by VideoAssetUid. Besides the shared sample file, icon and
            // image, it carries a video file.
            File.WriteAllText(Path.Combine(DataFolder, "spots", VideoSpotUid + ".json"), "{\"uid\": \"" + VideoAssetUid + "\", \"id\": 3, "
                + "\"title\": \"Video cube\", \"video_standalone\": \"files/video.mp4\", \"file_standalone\": \"files/sample.selvirio\", "
                + "\"file_icon\": \"files/icon.png\", \"file_image\": \"files/image.png\"}");
        }

        /// <summary>Ad spots for the uids, then the SmartTab once their assets are in its list.</summary>
        private SmartTab TabWith(params string[] spotUids)
        {
            foreach (var uid in spotUids)
            {
                // Repeated uids make separate spots that share one asset, which is why the count
                // is taken over distinct uids.
                new GameObject("AdSpot", typeof(AdSpot)).GetComponent<AdSpot>().DataModel.Uid = uid;
            }
            return WaitForTab(spotUids.Distinct().Count());
        }

        private SmartTab WaitForTab(int assets)
        {
            // The content holds the hidden template besides the previews.
            Assert.True(Frames.RunUntil(() => RenranixSDK.SmartTab != null && Content.childCount > assets));
            return tab;
        }

        private Transform Content
        {
            get { return (tab = RenranixSDK.SmartTab).transform.Find("WithAssets/sr_Assets/Viewport/Content"); }
        }

        private GameObject Find(string path)
        {
            return tab.transform.Find(path).gameObject;
        }

        private string Label(string path)
        {
            return Find(path).GetComponent<Text>().text;
        }

        private static void Press(GameObject target)
        {
            // ExecuteEvents calls the target's handlers directly, with no raycast or input module
            // involved.
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
        }

        private static void Click(GameObject target)
        {
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        private string Session
        {
            // The current session uid, used to pick this test's coupon and engagement records out
            // of the shared ones.
            get { return Resolver(RenranixManager.Instance).SessionInfo.Uid; }
        }

        [Fact]
        public void OpensClosesTogglesAndDisables()
        {
            Assert.True(Frames.RunUntil(() => RenranixSDK.SmartTab != null));
            tab = RenranixSDK.SmartTab;
            int opening = 0, closing = 0;
            tab.OnOpening += () => opening++;
            tab.OnClosing += () => closing++;
            var open = Find("btn_Open");
            var panel = tab.GetComponent<RectTransform>();

            // After the press and the Open call, OnOpening has fired once and the glow on the open
            // button is hidden.
            Press(open);
            tab.Open();
            Assert.True(tab.IsOpened);
            Assert.Equal(1, opening);
            Assert.False(Find("btn_Open/img_BtnOpen_Glow").activeSelf);
            PlayerHost.Run(1f);
            // After 1 s the panel has slid to the origin; closing slides it to x = -600.
            Assert.True(panel.anchoredPosition.magnitude < 1f);

            Press(Find("btn_Close"));
            Assert.False(tab.IsOpened);
            PlayerHost.Run(1f);
            Assert.True((panel.anchoredPosition - new Vector2(-600, 0)).magnitude < 1f);

            // Toggle opens the closed tab and Disable closes it again, which is the second closing
            // after btn_Close. Disabling also hides the open button.
            tab.Toggle();
            tab.Disable();
            Assert.False(tab.IsOpened);
            Assert.Equal(2, closing);
            Assert.False(open.activeSelf);
            // Opened from code while disabled, the tab shows its button until it closes.
            tab.Open();
            Assert.True(open.activeSelf);
            tab.Close();
            Assert.False(open.activeSelf);
            tab.Enable();
            Assert.True(open.activeSelf);
        }

        [Fact]
        public void AssetLoadedBeforeTheTabExistsAppearsOnceAndIsShown()
        {
            // The first session request fails; the next comes 5 s of game time later.
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.HostUrl + "api/v0/");
            var manager = RenranixManager.Instance;
            Assert.True(Frames.RunUntil(() => Log.Contains("Unable to create game session")));
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.BaseUrl);
            // Both spots use the sample uid and are made while no session exists, yet their assets
            // load before any tab is created.
            var spots = new[] { Server.SampleSpotUid, Server.SampleSpotUid }
                .Select(uid => new GameObject("AdSpot", typeof(AdSpot)).GetComponent<AdSpot>()).ToList();
            spots.ForEach(spot => spot.DataModel.Uid = Server.SampleSpotUid);
            // Frames of no length: the session's next try stays 5 s away.
            Assert.True(Frames.RunUntil(() => spots.All(spot => spot.BrandedAssetLoaded), 0));
            // Both assets have loaded, but the tab is still absent.
            Assert.Null(manager.SmartTab);

            WaitForTab(1);
            PlayerHost.Run(0.5f);
            // Two children means one preview despite two spots, plus the hidden template, and the
            // preview is named after its asset uid.
            Assert.Equal(2, Content.childCount);
            Assert.Equal(SampleAssetUid, Content.GetChild(0).name);
            Assert.NotNull(Content.GetChild(0).Find("Image").GetComponent<Image>().sprite);
            // The first asset is selected in place of the default panel: its title, description
            // and main image are shown, the image being the asset's Image at the same width.
            Assert.False(Find("Default").activeSelf);
            Assert.Equal("Sample cube", Label("WithAssets/lbl_Title"));
            Assert.Equal("A blank cube standing in for a branded asset.", Label("WithAssets/lbl_Description"));
            var image = Find("WithAssets/panel_MainImageBG/img_MainImageBG/img_MainImage").GetComponent<Image>();
            Assert.Equal(spots[0].Asset.Image.width, image.sprite.texture.width);
            Assert.Equal(1f, Find("WithAssets/BottomPanel/btn_Cupon").GetComponent<CanvasGroup>().alpha);
            Assert.False(Find("WithAssets/panel_MainImageBG/img_VideoDisplay").activeSelf);
        }

        [Fact]
        public void ThreeDToggleShowsACopyOfTheObjectInTheTabsOwnLight()
        {
            // An asset whose object has a child mesh.
            var root = GameObject.CreatePrimitive(PrimitiveType.Cube);
            GameObject.CreatePrimitive(PrimitiveType.Cube).transform.SetParent(root.transform, false);
            // The same child-cube asset as in the ad spot tests, here with an icon and an image,
            // written under a new spot uid.
            File.WriteAllBytes(Path.Combine(DataFolder, "files", "child3d.selvirio"), ServiceLocator.Instance.GetService<ITBSOFileBuilder>().CreateFromGameObject(root, global::Utils.Platform.Standalone));
            string uid = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(DataFolder, "spots", uid + ".json"), "{\"uid\": \"" + Guid.NewGuid() + "\", \"id\": 4, "
                + "\"file_standalone\": \"files/child3d.selvirio\", \"file_icon\": \"files/icon.png\", \"file_image\": \"files/image.png\"}");
            TabWith(uid);
            Click(Find("WithAssets/panel_Toggles/tgl_3d"));

            Assert.True(Find("WithAssets/panel_MainImageBG/img_3DPreview").activeSelf);
            Assert.False(Find("WithAssets/panel_MainImageBG/img_MainImageBG").activeSelf);
            // The 3D view lives in a sibling of the tab. A copy of the asset object, named with
            // _3dPreview and keeping its one child, is placed under the model locator on layer 31.
            // The preview camera renders into the RawImage's texture.
            var preview = tab.transform.parent.Find("SmartTab3dPreview");
            Assert.True(preview.gameObject.activeSelf);
            var copy = preview.Find("SmartTab3dModelLocator").GetChild(0);
            Assert.EndsWith("_3dPreview", copy.name);
            Assert.Equal(1, copy.childCount);
            Assert.All(copy.GetComponentsInChildren<Transform>(true), t => Assert.Equal(31, t.gameObject.layer));
            var camera = preview.Find("SmartTab3dModelCamera").GetComponent<Camera>();
            Assert.Same(camera.targetTexture, Find("WithAssets/panel_MainImageBG/img_3DPreview").GetComponent<RawImage>().texture);

            Material skybox = null;
            // The skybox is read inside the pre-render callback. Preview3DSkybox is active only
            // while the preview camera renders, and the scene's own null skybox is back
            // afterwards.
            Camera.CameraCallback seen = c => skybox = RenderSettings.skybox;
            Camera.onPreRender += seen;
            try
            {
                camera.Render();
            }
            finally
            {
                Camera.onPreRender -= seen;
            }
            Assert.Equal("Preview3DSkybox", skybox.name);
            Assert.Null(RenderSettings.skybox);

            // Switching back to 2D hides the preview object and shows the main image again.
            Click(Find("WithAssets/panel_Toggles/tgl_2d"));
            Assert.False(preview.gameObject.activeSelf);
            Assert.True(Find("WithAssets/panel_MainImageBG/img_MainImageBG").activeSelf);
        }

        [Fact]
        public void VideoShowsInTheVideoViewWhenThePlatformHasAUrlAndPlayHandsItToThePlayer()
        {
            TabWith(Server.SampleSpotUid, VideoSpotUid);
            var video = Find("WithAssets/panel_MainImageBG/img_VideoDisplay");
            // The 2D view keeps the video display hidden, url or not.
            Press(Content.Find(VideoAssetUid).gameObject);
            Assert.Equal("Video cube", Label("WithAssets/lbl_Title"));
            Assert.False(video.activeSelf);
            // The video toggle shows the display for the video asset, and selecting the sample
            // asset hides it.
            Click(Find("WithAssets/panel_Toggles/tgl_Video"));
            Assert.True(video.activeSelf);
            Press(Content.Find(SampleAssetUid).gameObject);
            Assert.False(video.activeSelf);

            // Going back to the video asset shows the display again, so the chosen view outlasts
            // the change of selection.
            Press(Content.Find(VideoAssetUid).gameObject);
            Assert.True(video.activeSelf);
            Click(Find("WithAssets/panel_MainImageBG/img_VideoDisplay/btn_PlayVideo"));
            // Play hands Handheld the url built from the platform host and the video_standalone
            // path.
            Assert.Equal(Platform.HostUrl + "files/video.mp4", Handheld.lastMovieURL);
        }

        [Fact]
        public void CouponIsSavedAlsoWhenSavedBeforeAndOpenAppEndsInTheStore()
        {
            TabWith(Server.SampleSpotUid);
            var cupon = Find("WithAssets/BottomPanel/btn_Cupon");

            Click(cupon);
            Assert.Equal("Saving coupon..", Label("panel_Message/lbl_Message"));
            Assert.True(Frames.RunUntil(() => Label("panel_Message/lbl_Message") == CouponSaved));
            Click(cupon);
            Assert.True(Frames.RunUntil(() => Label("panel_Message/lbl_Message") == CouponSaved));
            // For the same session and asset the platform answered 201 and then 409, yet both
            // saves end in the saved message.
            Assert.Equal(new[] { 201, 409 }, Platform.Coupons.Where(c => c.Session == Session && c.Asset == "1").Select(c => c.StatusCode));

            // With the platform set to Android, btn_1 opens the store page and btn_2 closes the
            // message panel.
            Application.platform = RuntimePlatform.Android;
            Click(Find("panel_Message/btn_1"));
            Assert.Equal("market://details?id=com.renranix.android", Application.lastOpenedURL);
            Click(Find("panel_Message/btn_2"));
            Assert.False(Find("panel_Message").activeSelf);
        }

        [Fact]
        public void CouponErrorAnswerShowsTheErrorPanel()
        {
            TabWith(Server.SampleSpotUid);
            // The wrong API path is set only after the tab is built, so it affects the coupon
            // request.
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.HostUrl + "api/v0/");

            Click(Find("WithAssets/BottomPanel/btn_Cupon"));
            Assert.True(Frames.RunUntil(() => Label("panel_Message/lbl_Message") == "Unable to save coupon. Error occurred"));
            // The server's "Not found." is logged, and the error panel hides btn_1 and labels
            // btn_2 Close.
            Assert.Contains("Not found.", Log);
            Assert.False(Find("panel_Message/btn_1").activeSelf);
            Assert.Equal("Close", Label("panel_Message/btn_2/lbl_Btn2"));
            Click(Find("panel_Message/btn_2"));
            Assert.False(Find("panel_Message").activeSelf);
        }

        [Fact]
        public void WhereToBuyOpensTheAssetsUrl()
        {
            TabWith(Server.SampleSpotUid);
            Click(Find("WithAssets/BottomPanel/btn_WhereToBuy"));
            Assert.Equal("http://127.0.0.1/where-to-buy", Application.lastOpenedURL);
        }

        [Fact]
        public void OpeningThreeDVideoAndCouponEachSendTheirEngagement()
        {
            TabWith(VideoSpotUid);
            // Five UI actions must yield exactly four engagement messages, one per action name.
            Press(Find("btn_Open"));
            Click(Find("WithAssets/panel_Toggles/tgl_3d"));
            Click(Find("WithAssets/panel_Toggles/tgl_Video"));
            Click(Find("WithAssets/panel_MainImageBG/img_VideoDisplay/btn_PlayVideo"));
            Click(Find("WithAssets/BottomPanel/btn_Cupon"));

            var expected = new[] { "smarttab", "3d", "video", "coupon" };
            List<Dictionary<object, object>> sent = null;
            // RunUntil keeps re-reading the broker until four messages for this session have
            // arrived.
            Assert.True(Frames.RunUntil(() => (sent = Engagements()).Count == expected.Length));
            // The client sends each on its own; they may arrive in any order.
            Assert.Equal(expected.OrderBy(a => a), sent.Select(m => (string)m["action"]).OrderBy(a => a));
            Assert.All(sent, m => Assert.Equal(VideoSpotUid, m["spot"]));
            Assert.All(sent, m => Assert.Equal(VideoAssetUid, m["asset"]));
        }

        private List<Dictionary<object, object>> Engagements()
        {
            // The shared list is read under a lock on itself. Each engagement value is decoded
            // from MessagePack into a dictionary, and only those for the current session are kept.
            lock (Broker.Messages)
            {
                return Broker.Messages.Where(m => m.Topic == "engagement")
                    .Select(m => global::MessagePack.MessagePackSerializer.Deserialize<Dictionary<object, object>>(m.Value))
                    .Where(m => (string)m["session"] == Session).ToList();
            }
        }

        [Fact]
        public void ObjectUIShowsItsSpotsStatisticsPanel()
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var spot = new GameObject("AdSpot", typeof(AdSpot), typeof(global::Renranix.Ui.RenranixObjectUI)).GetComponent<AdSpot>();
            spot.DataModel.Uid = Server.SampleSpotUid;
            spot.transform.position = new Vector3(0, 0, 10);
            // With a main camera and a spot 10 units ahead carrying RenranixObjectUI, after 0.5 s
            // the canvas shows the spot's debug panel.
            PlayerHost.Run(0.5f);

            var panel = RenranixCanvas.Instance.transform.Find("StatisticalDebugPanel(Clone)");
            Assert.True(panel.gameObject.activeSelf);
            // Each label shows a value's ToString: the current distance, the average visible part
            // times 100, and the loading flag.
            Assert.Equal(spot.StatData.CurrentDistance.ToString(), panel.Find("lbl_CurrDist").GetComponent<Text>().text);
            Assert.Equal((spot.StatData.AverageVisiblePartForPeriod * 100f).ToString(), panel.Find("lbl_AverageVisiblePart").GetComponent<Text>().text);
            Assert.Equal(spot.StatData.BrandedAssetLoading.ToString(), panel.Find("lbl_BrandedAssetLoading").GetComponent<Text>().text);

            // A click on the object hides the panel; destroying the object takes the panel along.
            spot.SendMessage("OnMouseUp");
            PlayerHost.Run(0.1f);
            Assert.False(panel.gameObject.activeSelf);
            UnityEngine.Object.Destroy(spot.gameObject);
            PlayerHost.Run(0.1f);
            // Unity's overloaded == reports a destroyed object as null, which is how the panel's
            // removal is checked.
            Assert.True(panel == null);
        }
    }
}
