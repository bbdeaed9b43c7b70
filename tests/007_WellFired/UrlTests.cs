/*
 * Checks that each rating and link path in the game ends in one call that opens a URL, by reading
 * Application.lastOpenedURL after driving the scene. Each test sets the installer name first,
 * builds and runs the scene through the host, sends a message to a game object, and compares the
 * last opened URL with the expected store link, mail link or null.
 */
using System;
using System.IO;
using EasyMobile;
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Job 10: rate to unlock, rate us, the feedback e-mail and OpenUrl reach Application.OpenURL.
    /// </summary>
    [Collection("Player")]
    public class UrlTests : SdkTestBase
    {
        private const string Play = "https://play.google.com/store/apps/details?id=com.example.mrbomb&ah=LHI_V88SduhUYPKn1Nnv9_-5_qQ&hl=en-GB";
        private const string Amazon = "amzn://apps/android?p=com.example.mrbomb";
        private const string Mail = "mailto:support@mrbomb.example?subject=Mr%20Bomb%20%26%20Friends%20Feedback"
            + "&body=Device%20Model%3a%20{model}%0aDevice%20Type%3a%20Desktop%0aApplication%20Version%3a%201.0";

        /// <summary>
        /// A null expectation stays null, meaning no URL should be opened. Otherwise the {model}
        /// placeholder in the mail body becomes the escaped device model, so the comparison holds
        /// on any machine.
        /// </summary>
        private static string Expected(string url)
        {
            return url == null ? null : url.Replace("{model}", WWW.EscapeURL(SystemInfo.deviceModel));
        }

        [Theory]
        [InlineData("com.android.vending", MobileNativeRatingRequest.UserAction.Rate, Play)]
        [InlineData("com.android.venezia", MobileNativeRatingRequest.UserAction.Rate, Amazon)]
        [InlineData("com.android.vending", MobileNativeRatingRequest.UserAction.Feedback, Mail)]
        public void RatingUnlocksTheCharacterThenOpensTheStoreOrMail(string installer, MobileNativeRatingRequest.UserAction answer, string url)
        {
            // Set before the scene is built and run.
            Application.installerName = installer;
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var game = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
            game.SendMessage("SelectNextCharacter");
            PlayerHost.Run(1f);
            var start = GameObject.Find("Button_Start");
            // The start button must begin locked, or the unlock check further down proves nothing.
            Assert.True(start.transform.Find("Image_Lock").gameObject.activeSelf);

            start.SendMessage("ChooseTimerOrUnlocks");
            Assert.Equal(3, MobileNativeAlert.ShownAlert.Buttons.Length);
            // Answering button 1 of the three must show the rating request, unlock character 1 and
            // save that id under the sharedCharacterUnlockId tag.
            MobileNativeAlert.ShownAlert.Answer(1);
            Assert.True(MobileNativeRatingRequest.StandInRequestShown);
            Assert.Equal(1, game.sharedCharacterUnlockId);
            Assert.Equal(1, ES2.Load<int>("saveData.txt?tag=sharedCharacterUnlockId"));
            // One frame at 30 frames per second passes before the lock image is checked again.
            PlayerHost.Step(1f / 30);
            Assert.False(start.transform.Find("Image_Lock").gameObject.activeSelf);

            // Rate opens the store chosen by the installer, while Feedback opens the mail link.
            MobileNativeRatingRequest.Answer(answer);
            Assert.Equal(Expected(url), Application.lastOpenedURL);
        }

        [Theory]
        [InlineData("RateUs", "com.android.vending", Play)]
        [InlineData("RateUs", "com.android.venezia", Amazon)]
        [InlineData("RateUs", "", null)]
        public void ButtonsOpenTheirUrl(string method, string installer, string url)
        {
            // An empty installer name leads to no URL at all.
            Application.installerName = installer;
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            GameObject.Find("GameManager").SendMessage(method);
            Assert.Equal(Expected(url), Application.lastOpenedURL);
        }

        [Theory]
        [InlineData("com.android.vending", Play)]
        [InlineData(null, null)]
        public void TheHostsInstallerSettingChoosesTheStoreToRateIn(string installer, string url)
        {
            // The host reads the installer name from this variable and takes commands from
            // standard input until it reads quit.
            Environment.SetEnvironmentVariable("INSTALLER_NAME", installer);
            Console.SetIn(new StringReader("GameManager RateUs\nquit\n"));
            Host.Program.Main(new string[0]);
            Assert.Equal(Expected(url), Application.lastOpenedURL);
        }

        [Fact]
        public void OpenUrlOpensTheUrlUnchanged()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var button = new GameObject("Button_Website");
            button.AddComponent<OpenUrl>();
            // The space is left unescaped, so the URL must arrive exactly as given.
            button.SendMessage("DoOpenUrl", "https://www.example.com/help?a=b c");
            Assert.Equal("https://www.example.com/help?a=b c", Application.lastOpenedURL);
        }
    }
}
