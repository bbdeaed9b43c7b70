/*
 * Covers the trip back to the main menu from two starting screens: the filled star reward screen,
 * or the time-up popup after a two-second countdown. In both cases it sends OpenMainMenuScreen and
 * checks the menu comes back in the same shape. Only panel 0 is open, the bomb is back and visible
 * on the menu locator, the reward screen's pieces are hidden, debris physics is off and the menu
 * music restarts at full volume.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Back to the main menu with the home buttons: from the star reward screen once the stars have
    /// fallen, and from the time-up popup after the bomb's finale (the popup is an overlay: its button
    /// closes it and opens the main menu).
    /// </summary>
    [Collection("Player")]
    public class NavigationTests : SdkTestBase
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheHomeButtonsGoBackToTheMainMenu(bool fromTimeUp)
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var gameManager = GameObject.Find("GameManager");
            var game = gameManager.GetComponent<GlobalFunctions>();
            var timer = gameManager.GetComponent<TimeManager>();
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            var bomb = GameObject.Find("Bomb_01");
            if (fromTimeUp)
            {
                // A countdown of 0 minutes and 2 seconds ends well inside the 8 seconds run. That
                // leaves the time-up panel, panel 8, open with the bomb hidden by its finale.
                timer.inputText_minutes.text = "0";
                timer.SetMinutesFromInput();
                timer.inputText_seconds.text = "2";
                timer.SetSecondsFromInput();
                GameObject.Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
                PlayerHost.Run(8f);
                Assert.True(efe.panelList[8].activeSelf);
                Assert.False(bomb.GetComponent<MeshRenderer>().enabled);
                efe.CloseCurrentOverlayPanel();
            }
            else
            {
                game.OpenStarRewardScreen();
                StarRewardTests.FillJar(game);
                Assert.True(game.button_Home_RewardScreen.activeSelf);
            }

            gameManager.SendMessage("OpenMainMenuScreen");
            PlayerHost.Run(1f);

            Assert.Same(efe.panelList[0], efe.currentPanel);
            // The list may hold null entries, hence the guard; exactly one panel must be active.
            Assert.Single(efe.panelList, p => p != null && p.activeSelf);
            Assert.Same(GameObject.Find("CharacterLocator_MenuScreen").transform, bomb.transform.parent);
            Assert.Equal(Vector3.zero, bomb.transform.localPosition);
            Assert.True(bomb.GetComponent<MeshRenderer>().enabled);
            Assert.False(game.starJar.activeSelf || game.goalRewardPopup.activeSelf || game.starCounterText.enabled);
            Assert.False(game.fallingDebris.GetComponent<Rigidbody2D>().simulated);
            Assert.Equal(1f, MasterAudio.GrabBusByName("MusicBus").volume);
            var log = Log;
            // Searching only after the last "stop bus MusicBus" line proves the menu music was
            // played after the music bus was stopped, not before.
            Assert.Contains("play MusicGroup (MainMenuMusic)", log.Substring(log.LastIndexOf("stop bus MusicBus")));
        }
    }
}
