/*
 * Boots the game scene through Scene.Build and PlayerHost and checks several cases. With no save
 * file, the main menu must show its defaults for both store answers. With a save file written by
 * ES2 beforehand, the saved values must come back and the store must not be asked. With the sample
 * spot UID given, an AdSpot must load the sample asset and AdSpotUtil must switch its materials to
 * an unlit transparent shader. The game UID must reach both the viewability messages on the broker
 * and the session request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using KafkaBroker;
using Renranix;
using TMPro;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The game booting on the host's placeholder scene, against the AdPlatform stand-in's sample spot.
    /// </summary>
    [Collection("Player")]
    public class BootTests : SdkTestBase
    {
        private static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        private static string InputText(string name)
        {
            return Find(name).GetComponent<TMP_InputField>().text;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WithoutSaveFileStartsOnMainMenuWithDefaultsAndAsksTheStore(bool owned)
        {
            // Sets whether store purchases succeed and makes one purchase before boot; the game
            // must then report unlockedFullVersion equal to owned.
            EasyMobile.IAPManager.StandInPurchasesSucceed = owned;
            EasyMobile.IAPManager.Purchase("Unlock Full Version");

            Scene.Build(new string[0]);
            PlayerHost.Run(1.5f);

            var gameManager = Find("GameManager");
            var game = gameManager.GetComponent<GlobalFunctions>();
            Assert.Equal("Panel_MainMenu", Find("EFE_Base").GetComponent<EFE_Base>().currentPanel.name);
            Assert.Null(Find("Panel_Settings"));
            Assert.Equal(0, game.currentCharcterId);
            Assert.Same(Find("CharacterLocator_MenuScreen").transform, Find("Bomb_01").transform.parent);
            Assert.Null(Find("Valkano_01"));
            Assert.Equal("Mr Bomb", Find("NameTag").GetComponent<Text>().text);
            Assert.True(game.musicEnabled && game.stopSignInteractionEnabled);
            // Defaults with no save: star awards from 5 to 50, a target of 100 and no stars yet;
            // the timer fields then show 0 h 3 min 0 s.
            Assert.Equal(new[] { 5, 50, 100, 0 }, new[] { game.starAwardsMin, game.starAwardsMax, game.rewardTarget, game.currentStars });
            Assert.Equal("0/<sub>100</sub>", Find("Text_CurrentStars_MainMenu").GetComponent<TextMeshProUGUI>().text);
            Assert.Equal(new[] { "0", "3", "0" }, new[] { InputText("TextMeshPro - InputField_Hours"), InputText("TextMeshPro - InputField_Minutes"), InputText("TextMeshPro - InputField_Seconds") });
            Assert.Equal(owned, gameManager.GetComponent<MELNEVIK_IAPManager>().unlockedFullVersion);
            Assert.Equal("Full Version = " + owned, Find("FullVersionDebugText").GetComponent<Text>().text);
            Assert.Contains("Analytics.CustomEvent AppStarted", Log);
        }

        [Fact]
        public void WithSaveFileTheSavedValuesComeBackAndTheStoreIsNotAsked()
        {
            // Each key is the file name plus a tag query; each value saved below is checked after
            // boot.
            const string file = "saveData.txt?tag=";
            ES2.Save(1, file + "hoursInput");
            ES2.Save(2, file + "minutesInput");
            ES2.Save(5, file + "secondsInput");
            ES2.Save(false, file + "musicEnabled");
            ES2.Save(false, file + "stopSignInteractionEnabled");
            ES2.Save(60, file + "rewardTarget");
            ES2.Save(20, file + "currentStars");
            ES2.Save(10, file + "starAwardsMin");
            ES2.Save(30, file + "starAwardsMax");
            ES2.Save(2, file + "sharedCharacterUnlockId");
            ES2.Save(1, file + "currentRewardImageId");
            ES2.Save("Well done!", file + "currentRewardMessage");
            ES2.Save(true, file + "unlockedFullVersion");
            ES2.Save(3, file + "currentCharcterId");

            Scene.Build(new string[0]);
            PlayerHost.Run(1f);

            var gameManager = Find("GameManager");
            var game = gameManager.GetComponent<GlobalFunctions>();
            Assert.Equal("Baby_01", game.currentCharacter.name);
            Assert.True(Find("Baby_01").activeInHierarchy);
            Assert.Null(Find("Bomb_01"));
            Assert.Equal(2, game.sharedCharacterUnlockId);
            Assert.Equal(new[] { "1", "2", "5" }, new[] { InputText("TextMeshPro - InputField_Hours"), InputText("TextMeshPro - InputField_Minutes"), InputText("TextMeshPro - InputField_Seconds") });
            Assert.False(game.musicToggle.isOn || game.stopSignToggle.isOn);
            // Music was saved as disabled, so the music bus must sit at volume 0.
            Assert.Equal(0f, MasterAudio.GrabBusByName("MusicBus").volume);
            // The slider holds 2 and 6 for the saved 10 and 30, a fifth of each, while the texts
            // show 10 and 30.
            Assert.Equal(new[] { 2, 6 }, new[] { game.rangeSlider_StarAwards.ValueMin, game.rangeSlider_StarAwards.ValueMax });
            Assert.Equal(new[] { "10", "30" }, new[] { game.minStarAwardText.text, game.maxStarAwardText.text });
            Assert.Equal(new[] { 60, 20 }, new[] { game.rewardTargetInput.GetComponent<Spinner>().Value, game.currentStarstInput.GetComponent<Spinner>().Value });
            // currentRewardImageId 1 selects rewardImages[1] for both the button and the goal
            // image.
            Assert.Same(game.rewardImages[1], game.rewardImageButton.sprite);
            Assert.Same(game.rewardImages[1], game.goalRewardImageObject.GetComponent<Image>().sprite);
            var settings = Find("EFE_Base").GetComponent<EFE_Base>().panelList[2].transform;
            Assert.Equal("Well done!", settings.Find("InputField_RewardMessage").GetComponent<TMP_InputField>().text);
            Assert.True(gameManager.GetComponent<MELNEVIK_IAPManager>().unlockedFullVersion);
            Assert.Equal("Full Version = True", Find("FullVersionDebugText").GetComponent<Text>().text);
        }

        [Fact]
        public void AdSpotRegistersLoadsTheSampleAssetAndAdSpotUtilSwapsItsMaterials()
        {
            Scene.Build(new[] { AdPlatform.Server.SampleSpotUid });
            var spotObject = Find("AdSpot");
            var spot = spotObject.GetComponent<AdSpot>();
            var util = spotObject.GetComponent<AdSpotUtil>();
            Assert.Contains(spot, RenranixManager.Instance.AdSpots);
            // an empty group before the asset: nothing to change on it, the asset still changes
            new GameObject("Group").transform.SetParent(spotObject.transform);

            // msgDone on AdSpotUtil is polled as the sign that the material swap has run.
            Assert.True(Frames.RunUntil(() => util.msgDone));
            Assert.True(spot.BrandedAssetLoaded);
            Assert.Equal(SampleAssetUid, spot.Asset.AssetInfo.Uid);
            var renderer = spot.Asset.GameObject.GetComponent<Renderer>();
            Assert.Same(renderer, util.smartObjectRenderer);
            Assert.All(renderer.sharedMaterials, m => Assert.Equal("Unlit/Transparent", m.shader.name));
        }

        [Fact]
        public void TheGamesSettingsResourceNamesTheGameToTheStatisticsAndTheApi()
        {
            const string gameUid = "3ce320b9-3948-491c-ae87-bc574679477d";
            // Reads Broker.Messages under its lock each time and keeps only the viewability topic;
            // sent is the count from before the build, so only new messages count.
            Func<List<ReceivedMessage>> viewability = () => { lock (Broker.Messages) return Broker.Messages.Where(m => m.Topic == "viewability").ToList(); };
            int sent = viewability().Count;
            var requests = new List<string>();
            // Collects every request line under a lock until the first new viewability message
            // arrives, then unhooks the logger.
            Platform.Log = line => { lock (requests) requests.Add(line); };
            Scene.Build(new string[0]);

            Assert.True(Frames.RunUntil(() => viewability().Count > sent));
            Platform.Log = null;
            // The latest viewability message is a MessagePack map whose game entry must be the
            // UID, and one session POST line must end with the same UID as its Game-UID header.
            Assert.Equal(gameUid, global::MessagePack.MessagePackSerializer.Deserialize<Dictionary<object, object>>(viewability().Last().Value)["game"]);
            lock (requests) Assert.Contains(requests, line => line.StartsWith("POST /api/v1/sessions/") && line.EndsWith(" Game-UID: " + gameUid));
        }
    }
}
