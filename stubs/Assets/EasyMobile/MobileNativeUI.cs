// Stands in for Easy Mobile's native dialogs (EasyMobile.MobileNativeUI, MobileNativeAlert): nothing is shown
// on a screen; the alert is printed and kept as MobileNativeAlert.ShownAlert (stand-in only) until the host or
// a test answers it with Answer(buttonIndex), which raises OnComplete as a tap on that button does. A player
// reset forgets it.
using System;
using UnityEngine;

namespace EasyMobile
{
    public static class MobileNativeUI
    {
        public static MobileNativeAlert ShowTwoButtonAlert(string title, string message, string button1, string button2)
        {
            return MobileNativeAlert.Show(title, message, new[] { button1, button2 });
        }

        public static MobileNativeAlert ShowThreeButtonAlert(string title, string message, string button1, string button2, string button3)
        {
            return MobileNativeAlert.Show(title, message, new[] { button1, button2, button3 });
        }
    }

    public class MobileNativeAlert
    {
        public event Action<int> OnComplete;

        /// <summary>Stand-in only: the alert on screen, not yet answered (null when none).</summary>
        public static MobileNativeAlert ShownAlert { get; private set; }

        /// <summary>Stand-in only: what the alert shows.</summary>
        public string Title { get; private set; }

        public string Message { get; private set; }

        public string[] Buttons { get; private set; }

        internal static MobileNativeAlert Show(string title, string message, string[] buttons)
        {
            MobileNativeAlert alert = new MobileNativeAlert { Title = title, Message = message, Buttons = buttons };
            ShownAlert = alert;
            AssetsLoop.Keep(Forget);
            string text = "Easy Mobile alert: " + title + " | " + message;
            for (int i = 0; i < buttons.Length; i++)
            {
                text += " [" + i + ": " + buttons[i] + "]";
            }
            Debug.Log(text);
            return alert;
        }

        private static void Forget()
        {
            ShownAlert = null;
        }

        /// <summary>Stand-in only: taps the button at that index; the alert closes and OnComplete runs.</summary>
        public void Answer(int buttonIndex)
        {
            if (ShownAlert == this)
            {
                ShownAlert = null;
            }
            Debug.Log("Easy Mobile alert answered: " + buttonIndex);
            if (OnComplete != null)
            {
                OnComplete(buttonIndex);
            }
        }
    }
}
