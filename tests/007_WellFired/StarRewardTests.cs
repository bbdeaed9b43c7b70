using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The star reward screen: the award picked from the set range is added and saved, stars fall into
    /// the jar (each counts as it reaches the jar top's trigger), and reaching the target shows the
    /// reward popup, empties the jar and saves.
    /// </summary>
    [Collection("Player")]
    public class StarRewardTests : SdkTestBase
    {
        private const string SaveFile = "saveData.txt?tag=";

        /// <summary>
        /// Runs the reward screen until its home button comes back and the last star is gone.
        /// </summary>
        internal static void FillJar(GlobalFunctions game)
        {
            var spawner = GameObject.Find("StarSpawner").transform;
            for (int frame = 0; frame < 30 * 20 && !(game.button_Home_RewardScreen.activeSelf && spawner.childCount == 0); frame++)
            {
                PlayerHost.Step(1f / 30);
            }
        }

        [Theory]
        [InlineData(0, "")]
        [InlineData(95, "Well done!")]
        [InlineData(95, "")]
        public void TheAwardIsSavedStarsFillTheJarAndTheTargetShowsTheReward(int stars, string message)
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var game = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
            game.currentStars = stars;
            game.currentRewardMessage = message;

            game.OpenStarRewardScreen();
            int picked = game.pickedStarRewardAmount;
            Assert.InRange(picked, 5, 50);
            Assert.Equal(0, picked % 5);
            Assert.Equal(stars + picked, ES2.Load<int>(SaveFile + "currentStars"));
            Assert.False(game.button_Home_RewardScreen.activeSelf);

            FillJar(game);
            int fallen = Regex.Matches(Log, "today - collided!").Count;
            bool reached = stars + picked >= 100;
            Assert.Equal(reached ? 100 - stars : picked, fallen);
            Assert.Equal((stars + fallen) / 100f, game.starJarFill.GetComponent<Image>().fillAmount, 3);
            Assert.Equal((stars + fallen) + "/100", game.goalMetText2.text);
            Assert.Equal(reached, game.goalRewardPopup.activeSelf);
            Assert.Equal(reached, game.goalMetText.enabled);
            Assert.Equal(reached ? 0 : stars + picked, game.currentStars);
            Assert.Equal(game.currentStars, ES2.Load<int>(SaveFile + "currentStars"));
            if (reached)
            {
                Assert.Equal(message != string.Empty ? message : "GoalMet", game.goalMetText.text);
            }
            else
            {
                Assert.Equal("+" + picked, game.starCounterText.text);
            }
        }
    }
}
