/*
 * Drives every settings action through the GameManager's own messages, then clears those values in
 * memory and calls DataManager.LoadData to check each came back from the save. Finally it deletes
 * the save and checks the defaults. The reward image step also goes through the native alert and
 * the IAP manager, once unpaid and once paid.
 */
using DarkTonic.MasterAudio;
using EasyMobile;
using TMPro;
using UIWidgets;
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Job 9: each settings action is saved, then loaded back by the game's own LoadData; delete brings the defaults back.
    /// </summary>
    [Collection("Player")]
    public class SettingsTests : SdkTestBase
    {
        [Fact]
        public void EachSettingIsSavedAndLoadedBackAndDeleteBringsDefaults()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            var gm = GameObject.Find("GameManager");
            var game = gm.GetComponent<GlobalFunctions>();
            var iap = gm.GetComponent<MELNEVIK_IAPManager>();
            var target = game.rewardTargetInput.GetComponent<Spinner>();
            var stars = game.currentStarstInput.GetComponent<Spinner>();
            var message = efe.panelList[2].transform.Find("InputField_RewardMessage").GetComponent<TMP_InputField>();
            // Settings is panel 2; it gets a second of frames so its widgets are live before any
            // message is sent.
            efe.OpenPanel(efe.panelList[2]);
            PlayerHost.Run(1f);

            game.musicToggle.isOn = false;
            gm.SendMessage("ToggleMusic");
            Assert.Equal(0f, MasterAudio.GrabBusByName("MusicBus").volume);
            game.stopSignToggle.isOn = false;
            gm.SendMessage("ToggleStopSignInteraction");
            game.rangeSlider_StarAwards.SetValue(2, 9);
            gm.SendMessage("SetMaxMinStarsAwarded");
            // The slider's 2 and 9 show as 10 and 45, five stars per step.
            Assert.Equal(new[] { "10", "45" }, new[] { game.minStarAwardText.text, game.maxStarAwardText.text });
            target.Value = 60;
            gm.SendMessage("RewardTargetChanged");
            stars.Value = 80;
            gm.SendMessage("CurrentStarsChanged");
            // 80 current stars is brought down to 55 under a target of 60. Lowering the target to
            // 40 is then refused, leaving 60.
            Assert.Equal(55, stars.Value);
            target.Value = 40;
            gm.SendMessage("RewardTargetChanged");
            Assert.Equal(60, target.Value);
            message.text = "Well done, Sam!";
            gm.SendMessage("SetCurrentRewardMessageAndSave");

            // Image 2 is behind the full-version lock: the alert's "unlock" fails unpaid, then succeeds once paid.
            foreach (var paid in new[] { false, true })
            {
                // Sets whether the purchase started from the alert succeeds.
                IAPManager.StandInPurchasesSucceed = paid;
                gm.SendMessage("SetRewardImage", 2);
                Assert.Equal(new[] { "Buy Full Version", "Cancel" }, new[] { MobileNativeAlert.ShownAlert.Title, MobileNativeAlert.ShownAlert.Buttons[1] });
                // Answer 0 picks the first button. The sprite stays on image 0 either way, so the
                // unlock alone does not apply the chosen image.
                MobileNativeAlert.ShownAlert.Answer(0);
                Assert.Equal(paid, iap.unlockedFullVersion);
                Assert.Same(game.rewardImages[0], game.rewardImageButton.sprite);
            }
            // With the full version now owned, no alert appears and image 2 is taken, as the
            // reload checks below.
            gm.SendMessage("SetRewardImage", 2);
            Assert.Null(MobileNativeAlert.ShownAlert);

            // Back on the main menu (where the game loads at boot): forget the values, load them back.
            efe.OpenPanel(efe.panelList[0]);
            PlayerHost.Run(1f);
            // Everything set above is overwritten in memory so that only LoadData can restore it.
            game.SetDefaultSettings();
            game.currentRewardImageId = 0;
            game.currentRewardMessage = string.Empty;
            iap.unlockedFullVersion = false;
            gm.GetComponent<DataManager>().LoadData();
            Assert.False(game.musicEnabled || game.musicToggle.isOn || game.stopSignInteractionEnabled || game.stopSignToggle.isOn);
            Assert.Equal(0f, MasterAudio.GrabBusByName("MusicBus").volume);
            Assert.Equal(new[] { 10, 45, 2, 9 }, new[] { game.starAwardsMin, game.starAwardsMax, game.rangeSlider_StarAwards.ValueMin, game.rangeSlider_StarAwards.ValueMax });
            Assert.Equal(new[] { 60, 55, 60, 55 }, new[] { game.rewardTarget, game.currentStars, target.Value, stars.Value });
            Assert.Equal("Well done, Sam!", message.text);
            Assert.Same(game.rewardImages[2], game.rewardImageButton.sprite);
            Assert.Same(game.rewardImages[2], game.goalRewardImageObject.GetComponent<UnityEngine.UI.Image>().sprite);
            Assert.True(iap.unlockedFullVersion);

            gm.SendMessage("DeleteSaveData");
            Assert.False(ES2.Exists("saveData.txt"));
            Assert.True(game.musicToggle.isOn && game.stopSignToggle.isOn);
            Assert.Equal(1f, MasterAudio.GrabBusByName("MusicBus").volume);
            // The defaults are 1 to 10 on the slider (shown as 5 and 50), a target of 100 and no
            // current stars.
            Assert.Equal(new[] { 5, 50, 1, 10 }, new[] { game.starAwardsMin, game.starAwardsMax, game.rangeSlider_StarAwards.ValueMin, game.rangeSlider_StarAwards.ValueMax });
            Assert.Equal(new[] { 100, 0, 100, 0 }, new[] { game.rewardTarget, game.currentStars, target.Value, stars.Value });
        }
    }
}
