/*
 * Drives a message window with a text and up to two buttons. Configure stores the configuration,
 * copies its texts into the UI Text fields and hides any button whose text is null or empty. The
 * press handlers then run the matching stored action. A press is ignored before Configure has been
 * called, and while the window panel is inactive in the hierarchy. SetActive shows or hides the
 * window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Renranix
{
    [Serializable]
    class SmartTabMessagePanel {

        [SerializeField]
        private GameObject messageWindowPanel;
        [SerializeField]
        private Text messageWindowPanelText;
        [SerializeField]
        private Text button1;
        [SerializeField]
        private Text button2;

        private SmartTabMessagePanelConfiguration configuration;

        public void Configure(SmartTabMessagePanelConfiguration configuration) {
            this.configuration = configuration;

            messageWindowPanelText.text = configuration.MessageText;
            button1.text = configuration.Btn1Text;
            button2.text = configuration.Btn2Text;

            // The parent of each label is the object that gets shown or hidden, so an empty label
            // removes the whole button instead of leaving a blank one.
            button1.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(button1.text));
            button2.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(button2.text));
        }

        public void OnBtn1Pressed() {
            if (configuration == null)
                return;

            if (!messageWindowPanel.activeInHierarchy)
                return;

            // A null action still lets the button show its text; pressing it then does nothing.
            if (configuration.Btn1Action != null)
                configuration.Btn1Action();
        }
        public void OnBtn2Pressed()
        {
            if (configuration == null)
                return;

            if (!messageWindowPanel.activeInHierarchy)
                return;

            if (configuration.Btn2Action != null)
                configuration.Btn2Action();
        }

        public void SetActive(bool active)
        {
            messageWindowPanel.SetActive(active);
        }
    }

    class SmartTabMessagePanelConfiguration
    {
        public string MessageText { get; set; }
        public string Btn1Text { get; set; }
        public string Btn2Text { get; set; }

        public Action Btn1Action;
        public Action Btn2Action;
    }
}
