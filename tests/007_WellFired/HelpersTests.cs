/*
 * Each test builds the host scene and lets it run before checking components that act by
 * themselves each frame. These are AnchorsAway choosing a layout by screen ratio, Fuse setting up
 * its line, a panel canvas's sorting raise, the star jar and goal popup, and the rocket's
 * starfield. The last test checks what the SROptions debug actions change. Because these helpers
 * react on the player loop, every change is followed by PlayerHost.Step or Run before its effect
 * is asserted.
 */
using System.Linq;
using I2.Loc;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Job 12: the layout helpers that run by themselves on the player loop, and the debug options' effect on the game.
    /// </summary>
    [Collection("Player")]
    public class HelpersTests : SdkTestBase
    {
        /// <summary>
        /// Shared start: an empty argument list for Scene.Build and one second of frames before the
        /// test touches the scene.
        /// </summary>
        private static GameObject Boot()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            return GameObject.Find("GameManager");
        }

        [Fact]
        public void AnchorsAwayFollowsTheScreenRatioSortingFixRaisesAnOpeningPanelAndTheFuseKeepsItsLine()
        {
            var efe = Boot().GetComponent<GlobalFunctions>().efe_base;
            var root = GameObject.Find("MovableMenuRoot");
            var anchors = root.AddComponent<AnchorsAway>();
            anchors.landscape_16_9 = new AnchorsAwayAspect { aspect_position = new Vector3(10, 20, 0), aspect_scale = new Vector3(2, 2, 1) };
            anchors.landscape_4_3 = new AnchorsAwayAspect { aspect_position = new Vector3(30, 40, 0), aspect_scale = new Vector3(0.5f, 0.5f, 1) };
            // At the default resolution the ratio is 16:9, so the 16:9 entry's position and scale
            // are applied. One frame is needed for AnchorsAway to react.
            PlayerHost.Step(1f / 30);
            Assert.Equal("16:9", anchors.currentRatio);
            Assert.Equal(new Vector2(10, 20), root.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(new Vector3(2, 2, 1), root.transform.localScale);
            // 1024 / 768 = 1.333, the 4:3 ratio, so the next frame switches to the 4:3 entry.
            Screen.SetResolution(1024, 768, false);
            PlayerHost.Step(1f / 30);
            Assert.Equal("4:3", anchors.currentRatio);
            Assert.Equal(new Vector2(30, 40), root.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(new Vector3(0.5f, 0.5f, 1), root.transform.localScale);
            // The 10:16 entry is set before the portrait resolution, since 800 / 1280 = 0.625 = 10
            // / 16. Only its position is checked because its scale was left unset.
            anchors.portrait_10_16 = new AnchorsAwayAspect { aspect_position = new Vector3(50, 60, 0) };
            Screen.SetResolution(800, 1280, false);
            PlayerHost.Step(1f / 30);
            Assert.Equal("10:16", anchors.currentRatio);
            Assert.Equal(new Vector2(50, 60), root.GetComponent<RectTransform>().anchoredPosition);

            var fuse = GameObject.Find("Fuse").GetComponent<Fuse>();
            Assert.Same(GameObject.Find("fuse01"), fuse.anchorPoint);
            Assert.Equal(new Vector2(0, 1), fuse.line.vectorLine.points2[1]);
            // The log must hold no stack-trace frame from Fuse's methods.
            Assert.DoesNotContain("at Fuse.", Log);

            // Opening panel 2 raises its canvas to override sorting at order 100; 0.7 seconds
            // later both are back to off and 0.
            var canvas = efe.panelList[2].GetComponent<Canvas>();
            efe.OpenPanel(efe.panelList[2]);
            Assert.True(canvas.overrideSorting && canvas.sortingOrder == 100);
            PlayerHost.Run(0.7f);
            Assert.False(canvas.overrideSorting || canvas.sortingOrder != 0);

        }

        [Fact]
        public void StarsFillTheJarThroughItsTopAndTheGoalPopupAnimates()
        {
            var game = Boot().GetComponent<GlobalFunctions>();
            // Setting min and max equal leaves no range in the award, and a target of 10 makes one
            // star a tenth of the jar.
            game.starAwardsMin = game.starAwardsMax = game.rewardTarget = 10;
            game.SendMessage("OpenStarRewardScreen");
            PlayerHost.Run(2.1f);
            var spawner = GameObject.Find("StarSpawner").transform;
            var star = spawner.Find("Star(Clone)").gameObject;
            var jarTop = GameObject.Find("JarFillTop");
            // The trigger is raised by message with a Collider2D added to JarFillTop, as when a
            // star reaches the jar's top.
            star.SendMessage("OnTriggerEnter2D", jarTop.AddComponent<Collider2D>());
            PlayerHost.Step(1f / 30);
            // Unity's overloaded == reports a destroyed object as null, which Assert.Null would
            // not see, so destruction is checked with == here and below.
            Assert.True(star == null);
            Assert.NotNull(GameObject.Find("StarParticle(Clone)"));
            Assert.Equal("+1", game.starCounterText.text);
            // One star against a target of 10 moves the jar top's anchorMin.y to 1 / 10 = 0.1.
            Assert.Equal(0.1f, jarTop.GetComponent<RectTransform>().anchorMin.y, 4);

            PlayerHost.Run(8f);
            Assert.Equal(0, spawner.childCount);
            var popup = GameObject.Find("GoalRewardPopup");
            Assert.Equal(1f, popup.transform.Find("GoalRewardImage").GetComponent<Image>().color.a);
            var triangles = popup.transform.Find("GoalRewardBG").Cast<Transform>().ToList();
            // Five triangles are spread evenly, 360 / 5 = 72 degrees apart. Rounding absorbs float
            // noise, and % 360 maps a 360 reading to 0.
            Assert.Equal(new[] { 0f, 72f, 144f, 216f, 288f }, triangles.Select(t => Mathf.Round(t.localEulerAngles.z) % 360));
            // Hiding the popup destroys its triangles by the next frame.
            popup.SetActive(false);
            PlayerHost.Step(1f / 30);
            Assert.All(triangles, t => Assert.True(t == null));
        }

        [Fact]
        public void TheGoalPopupBobsFromItsFirstShowingAndEachHidingPutsTheImageBack()
        {
            Scene.Build(new string[0]);
            // hidden before its first frame, as when the panels' scripts start first
            var popup = GameObject.Find("GoalRewardPopup");
            popup.SetActive(false);
            PlayerHost.Run(1f);
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            efe.OpenPanel(efe.panelList[3]);
            var image = popup.transform.Find("GoalRewardImage");
            // Each round shows the popup for 0.3 seconds, by which time the image has bobbed
            // between 1 and 50 units below its rest height. Hiding then puts it back at once, with
            // no frame run, so each showing starts again from rest.
            float rest = image.localPosition.y;
            for (int i = 0; i < 3; i++)
            {
                popup.SetActive(true);
                PlayerHost.Run(0.3f);
                Assert.InRange(image.localPosition.y, rest - 50, rest - 1);
                popup.SetActive(false);
                Assert.Equal(rest, image.localPosition.y, 3);
            }
        }

        [Fact]
        public void TheRocketsStarfieldFallsIsKilledOnResetAndItsEventsRunAfterIt()
        {
            var game = Boot().GetComponent<GlobalFunctions>();
            // Selecting character 4 with "instant" brings Rocket_01 onto the scene the rest of the
            // test drives.
            game.SelectCharacter(4, "instant");
            PlayerHost.Run(0.5f);
            var rocket = GameObject.Find("Rocket_01");
            rocket.SendMessage("BeginStarField");
            PlayerHost.Step(1f / 30);
            var first = rocket.transform.Find("BG_Star(Clone)");
            Assert.InRange(first.localScale.x, 0.1f, 0.5f);
            PlayerHost.Run(1f);
            // After a second the first star has fallen but is still within -6 to 7.5 in world y.
            // Four seconds later it is destroyed while newer stars keep spawning.
            Assert.InRange(first.position.y, -6f, 7.5f);
            PlayerHost.Run(4f);
            Assert.True(first == null);
            Assert.NotNull(rocket.transform.Find("BG_Star(Clone)"));

            rocket.SendMessage("Reset_Rocket");
            PlayerHost.Run(1f);
            // Reset_Rocket removes every star within the second.
            Assert.Null(rocket.transform.Find("BG_Star(Clone)"));

            // the first event after the reset, with no animation on the track, opens the door
            rocket.SendMessage("IncrementCharacterEvents");
            Assert.Equal("rocket_door_open", rocket.GetComponent<SkeletonAnimation>().AnimationName);
            Assert.True(rocket.transform.Find("Astronaut_01").GetComponent<MeshRenderer>().enabled);
        }

        [Fact]
        public void DebugOptionsChangeTheUnlocksAndTheLanguage()
        {
            var game = Boot().GetComponent<GlobalFunctions>();
            // This moves to character 1, whose Start button carries a lock in the free version, so
            // the lock icon shows each debug option's effect.
            game.SendMessage("SelectNextCharacter");
            PlayerHost.Run(1f);
            var lockIcon = GameObject.Find("Button_Start/Image_Lock");
            var debugText = GameObject.Find("FullVersionDebugText").GetComponent<Text>();

            SROptions.Current.UnlockFullVersion();
            PlayerHost.Step(1f / 30);
            Assert.False(lockIcon.activeSelf);
            Assert.Equal("Full Version = True", debugText.text);
            SROptions.Current.RevertToFreeVersion();
            PlayerHost.Step(1f / 30);
            Assert.True(lockIcon.activeSelf);
            Assert.Equal("Full Version = False", debugText.text);
            SROptions.Current.PrintDebugDataToConsole();
            Assert.Contains("Unlocked Full Version: False", Log);

            // Setting the shared unlock to the selected id, 1, hides the lock without the full
            // version. ResetFreeCharacter undoes it and saves 0.
            game.sharedCharacterUnlockId = 1;
            PlayerHost.Step(1f / 30);
            Assert.False(lockIcon.activeSelf);
            SROptions.Current.ResetFreeCharacter();
            PlayerHost.Step(1f / 30);
            Assert.True(lockIcon.activeSelf);
            Assert.Equal(0, ES2.Load<int>("saveData.txt?tag=sharedCharacterUnlockId"));

            SROptions.Current.SetLanguage_German();
            Assert.Equal("German", LocalizationManager.CurrentLanguage);
        }
    }
}
