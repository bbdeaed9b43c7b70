/*
 * Fills the star jar from 95 stars and presses the reward screen's share button, then shares the
 * cover image. For each share it checks the file written under persistentDataPath, the text passed
 * to MobileNativeShare and the analytics event sent. The glory texts switch at once on the press,
 * while the share itself follows a frame later.
 */
using System.IO;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Sharing through Easy Mobile's share stand-in: the reward screen's screenshot of the filled jar,
    /// and the cover image; each share raises its analytics event.
    /// </summary>
    [Collection("Player")]
    public class ShareTests : SdkTestBase
    {
        /// <summary>
        /// Single throws unless exactly one event of that name was sent, so each use also checks
        /// the share was counted once.
        /// </summary>
        private static object Parameter(string eventName, string key)
        {
            return Analytics.sentEvents.Single(e => e.Key == eventName).Value[key];
        }

        [Fact]
        public void TheFilledJarsScreenshotAndTheCoverImageAreShared()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var gameManager = GameObject.Find("GameManager");
            var game = gameManager.GetComponent<GlobalFunctions>();
            game.currentStars = 95;
            game.OpenStarRewardScreen();
            StarRewardTests.FillJar(game);
            var share = GameObject.Find("ShareScreenShotButton");
            var glory1 = GameObject.Find("Text_ShareGlory01");
            Assert.True(share.GetComponent<Button>().interactable && glory1.activeSelf);

            share.SendMessage("TakeScreenShot");
            var glory2 = GameObject.Find("Text_ShareGlory02");
            Assert.True(glory2.activeSelf);
            Assert.False(glory1.activeSelf || share.GetComponent<Button>().interactable);
            // The share lands on the next frame, after the screenshot has been taken.
            PlayerHost.Step(1f / 30);
            var screenshot = Path.Combine(Application.persistentDataPath, "MrBombScreenshot.png");
            Assert.Equal(screenshot, MobileNativeShare.SharedImagePath);
            Assert.Equal("Mr Bomb & Friends - Star Jar filled!", MobileNativeShare.SharedMessage);
            // LoadImage returning true shows the file holds a decodable image.
            Assert.True(new Texture2D(1, 1).LoadImage(File.ReadAllBytes(screenshot)));
            Assert.Equal(1, Parameter("RewardScreenShareScreenShot", "Shared Screenshot Of Reward Screen"));
            // 1.1 seconds later both glory texts are hidden again.
            PlayerHost.Run(1.1f);
            Assert.False(glory1.activeSelf || glory2.activeSelf);

            gameManager.SendMessage("ShareCoverImage");
            var cover = Path.Combine(Application.persistentDataPath, "coverScreenShot.png");
            Assert.Equal(cover, MobileNativeShare.SharedImagePath);
            Assert.Equal("Mr Bomb & Friends", MobileNativeShare.SharedMessage);
            var image = new Texture2D(1, 1);
            Assert.True(image.LoadImage(File.ReadAllBytes(cover)));
            Assert.Equal(4, image.width);
            Assert.Equal(1, Parameter("ShareButtonInHelpMenuPressed", "Share Button Pressed"));
        }
    }
}
