/*
 * Drives the main menu's character carousel with the same messages its arrow buttons send, then
 * checks the state once each slide has finished: the selected id, the name tag, which character is
 * active and where it sits, and the id saved to saveData.txt. The three moves run in sequence on
 * one scene, so each starts from what the previous one left: forward once, back twice across the
 * start, then forward across the end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The main menu's character carousel on the host's placeholder scene, driven as its arrow buttons do.
    /// </summary>
    [Collection("Player")]
    public class CharacterTests : SdkTestBase
    {
        /// <summary>
        /// Unity's GameObject.Find returns only active objects, so the Assert.Null checks below
        /// mean a character was deactivated, not destroyed.
        /// </summary>
        private static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        [Fact]
        public void CarouselWrapsAroundMovesTheCharactersRefreshesTheNameTagAndNextSavesTheChoice()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var manager = Find("GameManager");
            var game = manager.GetComponent<GlobalFunctions>();
            var bomb = Find("Bomb_01");

            manager.SendMessage("SelectNextCharacter");
            var valkano = Find("Valkano_01");
            // Right after the message the incoming character sits at local x 900, off to the
            // right, and the next button stays disabled until the slide ends.
            Assert.Equal(900f, valkano.transform.localPosition.x);
            Assert.False(Find("NextTimerType").GetComponent<Button>().interactable);
            PlayerHost.Run(0.6f);
            Assert.Equal(1, game.currentCharcterId);
            Assert.Equal("Valkano", Find("NameTag").GetComponent<Text>().text);
            Assert.Same(Find("CharacterLocator_MenuScreen").transform, valkano.transform.parent);
            Assert.Equal(0f, valkano.transform.position.x, 3);
            Assert.Equal(-6f, bomb.transform.position.x, 3);
            Assert.False(bomb.activeSelf);
            Assert.True(Find("NextTimerType").GetComponent<Button>().interactable);
            Assert.Equal(1, ES2.Load<int>("saveData.txt?tag=currentCharcterId"));

            // Back before the first: wraps to the last character; the one leaving slides right.
            manager.SendMessage("SelectPreviousCharacter");
            // Both messages are sent with no frames between them, so the second arrives mid-slide.
            // Ending on id 5 (1, then 0, then wrapped to 5) shows it is not dropped.
            manager.SendMessage("SelectPreviousCharacter");
            PlayerHost.Run(0.6f);
            Assert.Equal(5, game.currentCharcterId);
            Assert.Equal("Pirate Ship", Find("NameTag").GetComponent<Text>().text);
            Assert.True(Find("PirateShip_01").activeInHierarchy);
            Assert.Null(Find("Bomb_01"));

            // Past the last: wraps to the first.
            manager.SendMessage("SelectNextCharacter");
            PlayerHost.Run(0.6f);
            Assert.Equal(0, game.currentCharcterId);
            Assert.Equal("Mr Bomb", Find("NameTag").GetComponent<Text>().text);
            Assert.Equal(0f, bomb.transform.position.x, 3);
            Assert.Null(Find("PirateShip_01"));
            Assert.Equal(0, ES2.Load<int>("saveData.txt?tag=currentCharcterId"));
        }
    }
}
