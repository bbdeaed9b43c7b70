/*
 * Opens the parental gate twice on one scene, first giving the wrong swipe and then the asked one.
 * Which swipe is asked is read from the gate's requiredInput rather than assumed. The failed try
 * must come first, since it leaves the main menu open for the second.
 */
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Job 8: the settings button opens the parental gate; the swipe it asks for opens Settings, the other one doesn't.
    /// </summary>
    [Collection("Player")]
    public class ParentalGateTests : SdkTestBase
    {
        [Fact]
        public void OnlyTheAskedSwipeOpensSettings()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            var gameManager = GameObject.Find("GameManager");

            foreach (var pass in new[] { false, true })
            {
                gameManager.SendMessage("OpenSettingsPanel");
                PlayerHost.Run(0.5f);
                var gate = efe.panelList[6].GetComponent<ParentalGate>();
                Assert.True(gate.gameObject.activeInHierarchy);
                var horizontal = gate.requiredInput == "Horizontal";
                // Only the instruction text for the asked direction is active, so Find sees just
                // that one.
                Assert.Equal(horizontal, GameObject.Find("Text_ParentInstruction_Horizontal") != null);
                Assert.Equal(!horizontal, GameObject.Find("Text_ParentInstruction_Vertical") != null);

                // Sends the asked swipe when pass is true and the other one when false. For
                // example, horizontal true with pass false sends SwipedVertical.
                gate.gameObject.SendMessage(horizontal == pass ? "SwipedHorizontal" : "SwipedVertical");
                PlayerHost.Run(2.5f);
                Assert.False(gate.gameObject.activeSelf);
                Assert.Equal(pass ? "Panel_Settings" : "Panel_MainMenu", efe.currentPanel.name);
                Assert.Equal(pass, efe.panelList[2].activeSelf);
                Assert.Equal(!pass, efe.panelList[0].activeSelf);
            }
        }
    }
}
