using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The stop sign on the timer screen: tapped enough with interaction on, the character wins and the
    /// star reward screen opens; with it off, a tap pauses the timer and opens the stop-sign overlay.
    /// </summary>
    [Collection("Player")]
    public class StopSignTests : SdkTestBase
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TappingTheStopSignWinsOrOpensTheOverlay(bool interaction)
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var gameManager = GameObject.Find("GameManager");
            var game = gameManager.GetComponent<GlobalFunctions>();
            var timer = gameManager.GetComponent<TimeManager>();
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            game.stopSignToggle.isOn = interaction;
            game.ToggleStopSignInteraction();
            GameObject.Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
            PlayerHost.Run(1f);
            Assert.True(timer.allowTimers);

            // Each tap turns the sign 8 degrees further; the spring back between taps takes a little
            // off, so the sixth tap tips it past the win angle.
            for (int i = 0; i < 6; i++)
            {
                gameManager.SendMessage("StopTimerTapped");
                PlayerHost.Run(0.45f);
                Assert.Equal(interaction && i == 5, timer.game_won_event_complete);
            }
            PlayerHost.Run(1.5f);

            Assert.True(timer.timerPaused);
            Assert.Equal(interaction ? "Panel_StarReward" : "Panel_TimerScreen", efe.currentPanel.name);
            Assert.Equal(!interaction, efe.panelList[7].activeSelf);
            Assert.Equal(interaction, efe.panelList[3].activeSelf);
            Assert.Equal(0f, timer.stopSign.transform.localEulerAngles.z, 2);
        }
    }
}
