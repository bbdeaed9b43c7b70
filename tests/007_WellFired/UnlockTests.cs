using EasyMobile;
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The start button under the full-version lock on the host's placeholder scene: the store stand-in
    /// answers unpaid unless the test itself makes it complete the purchase.
    /// </summary>
    [Collection("Player")]
    public class UnlockTests : SdkTestBase
    {
        private static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        /// <summary>Taps the start button; returns the alert it shows, null when it shows none.</summary>
        private static MobileNativeAlert Start()
        {
            Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
            return MobileNativeAlert.ShownAlert;
        }

        /// <summary>Taps the start button and answers the unlock alert it shows with that button.</summary>
        private static MobileNativeAlert StartAndAnswer(int button)
        {
            MobileNativeAlert alert = Start();
            Assert.NotNull(alert);
            alert.Answer(button);
            PlayerHost.Step(1f / 30);
            return alert;
        }

        [Fact]
        public void LockedCharacterShowsTheUnlockAlertUnpaidStaysLockedAndABoughtFullVersionUnlocksAndSaves()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var manager = Find("GameManager");
            var iap = manager.GetComponent<MELNEVIK_IAPManager>();
            var time = manager.GetComponent<TimeManager>();
            var efe = Find("EFE_Base").GetComponent<EFE_Base>();

            // Character 0 is free: the timer starts.
            Assert.Null(Start());
            Assert.Same(efe.panelList[1], efe.currentPanel);
            Assert.True(time.allowTimers);
            time.PauseTime();
            manager.SendMessage("OpenMainMenuScreen");
            manager.SendMessage("SelectNextCharacter");
            PlayerHost.Run(1f);
            Assert.NotNull(Find("Button_Start/Image_Lock"));

            // Valkano is locked: buy / rate / cancel. Cancel and an unpaid purchase leave it locked.
            var alert = StartAndAnswer(2);
            Assert.Equal(new[] { "Unlock Full Version", "Rate Us", "Cancel" }, alert.Buttons);
            Assert.Contains("(Valkano)", alert.Message);
            StartAndAnswer(0);
            Assert.Contains("The purchase of product Unlock Full Version has failed.", Log);
            Assert.False(iap.unlockedFullVersion);
            Assert.NotNull(Find("Button_Start/Image_Lock"));
            Assert.Same(efe.panelList[0], efe.currentPanel);
            // A word typed at the host for the handler's product is reported as a bad argument.
            Assert.True(Host.Program.Execute("GameManager PurchaseCompletedHandler x"));
            Assert.Contains("Bad argument for PurchaseCompletedHandler: x", Log);

            // The store completes the purchase: the full version is unlocked and saved.
            IAPManager.StandInPurchasesSucceed = true;
            StartAndAnswer(0);
            Assert.True(iap.unlockedFullVersion);
            Assert.True(ES2.Load<bool>("saveData.txt?tag=unlockedFullVersion"));
            Assert.Null(Find("Button_Start/Image_Lock"));
            Assert.Null(Start());
            Assert.Same(efe.panelList[1], efe.currentPanel);
            Assert.Equal("Valkano_01", time.globalFunctions.currentCharacter.name);
        }
    }
}
