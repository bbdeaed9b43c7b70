using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The star reward screen: the award picked from the set range is added and saved, stars fall into
    /// the jar (the stand-in has no physics: each star is handed the jar top's trigger as the engine
    /// would), and reaching the target shows the reward popup, empties the jar and saves.
    /// </summary>
    [Collection("Player")]
    public class StarRewardTests : SdkTestBase
    {
        private const string SaveFile = "saveData.txt?tag=";

        /// <summary>
        /// Runs the reward screen until its home button comes back, every falling star hitting the jar
        /// top; returns how many hit.
        /// </summary>
        internal static int FillJar(GlobalFunctions game)
        {
            var jarTop = GameObject.Find("JarFillTop").GetComponent<Collider2D>();
            var hit = 0;
            for (int frame = 0; frame < 30 * 20 && !game.button_Home_RewardScreen.activeSelf; frame++)
            {
                PlayerHost.Step(1f / 30);
                // A star hits the jar top once it has started falling (its Start has run).
                foreach (Transform star in GameObject.Find("StarSpawner").transform.Cast<Transform>().ToList())
                {
                    if (star.GetComponent<StarForce>().globalfunctions != null)
                    {
                        star.SendMessage("OnTriggerEnter2D", jarTop);
                        hit++;
                    }
                }
            }
            return hit;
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

            int fallen = FillJar(game);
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
