/*
 * Runs the scene on PlayerHost and reads Analytics.sentEvents as pairs of event name and parameter
 * dictionary, kept in send order, so the later events can be picked out by index.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The game's analytics events with their parameters: AppStarted a second after start, TimerStarted
    /// with the character, RewardMessageEntered with the message (the share events: ShareTests).
    /// </summary>
    [Collection("Player")]
    public class AnalyticsTests : SdkTestBase
    {
        [Fact]
        public void StartTimerAndRewardMessageEventsCarryTheirParameters()
        {
            Scene.Build(new string[0]);
            // At 0.5 s nothing has been sent; after one more second, 1.5 s in all, there must be
            // exactly one event.
            PlayerHost.Run(0.5f);
            Assert.Empty(Analytics.sentEvents);
            PlayerHost.Run(1f);
            var started = Assert.Single(Analytics.sentEvents).Value;
            Assert.Equal(new Dictionary<string, object>
            {
                { "App Started", 1 },
                { "Device Model", SystemInfo.deviceModel },
                { "Device Type", SystemInfo.deviceType },
                { "Unique Device Id", SystemInfo.deviceUniqueIdentifier },
                { "System Language", Application.systemLanguage },
            }, started);
            Assert.Equal("AppStarted", Analytics.sentEvents[0].Key);

            var gameManager = GameObject.Find("GameManager");
            // SendMessage calls the named method on the object's components, which is how these
            // button actions are triggered here.
            GameObject.Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            // panelList[2] holds the reward message field; its text is set before the save so that
            // the event carries it.
            efe.panelList[2].transform.Find("InputField_RewardMessage").GetComponent<TMP_InputField>().text = "Well done!";
            gameManager.SendMessage("SetCurrentRewardMessageAndSave");

            Assert.Equal(new[] { "AppStarted", "TimerStarted", "RewardMessageEntered" }, Analytics.sentEvents.Select(e => e.Key));
            Assert.Equal("Bomb_01", Analytics.sentEvents[1].Value["Character Used"]);
            Assert.Equal("Well done!", Analytics.sentEvents[2].Value["Edited Reward Message"]);
        }
    }
}
