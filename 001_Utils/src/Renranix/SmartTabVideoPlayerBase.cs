/*
 * Base video player component that shows and hides serialized UI objects to match playback state,
 * and tracks whether playback is active and which URL was last requested. Derived players override
 * the virtual methods to add real playback. They report progress through the protected
 * OnReadyToPlay and OnError hooks, which switch the UI from loading to playing or to an error
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renranix
{
    public abstract class SmartTabVideoPlayerBase : MonoBehaviour, ISmartTabVideoPlayer
    {
        [SerializeField]
        protected GameObject panelObj;

        [SerializeField]
        protected GameObject playButton;

        [SerializeField]
        protected GameObject loadingImage;

        [SerializeField]
        protected GameObject blackScreen;

        [SerializeField]
        protected GameObject errorMessage;

        protected bool isPlaying = false;

        protected string currentUrl = null;

        /// <summary>
        /// Resets the view to idle, with the play button and black screen shown and the spinner and
        /// error hidden; isPlaying and currentUrl keep their values.
        /// </summary>
        public virtual void Init()
        {
            playButton.SetActive(true);
            loadingImage.SetActive(false);
            blackScreen.SetActive(true);
            errorMessage.SetActive(false);
        }

        public virtual void Pause()
        {
            playButton.SetActive(true);
            loadingImage.SetActive(false);
            isPlaying = false;
        }

        /// <summary>
        /// The loading image stays visible and the black screen keeps its state until OnReadyToPlay
        /// runs.
        /// </summary>
        public virtual void Play(string url)
        {
            currentUrl = url;
            playButton.SetActive(false);
            loadingImage.SetActive(true);
            errorMessage.SetActive(false);
            isPlaying = true;
        }

        public virtual void Stop()
        {
            // Cleared to an empty string, while the field starts out as null, so code that checks
            // it must handle both.
            currentUrl = string.Empty;
            blackScreen.SetActive(true);
            playButton.SetActive(true);
            loadingImage.SetActive(false);
            errorMessage.SetActive(false);
            isPlaying = false;
        }

        /// <summary>
        /// Leaves the loading image and black screen alone, so they stay as Pause or OnReadyToPlay
        /// last set them.
        /// </summary>
        public virtual void Unpause()
        {
            playButton.SetActive(false);
            isPlaying = true;
        }

        protected virtual void OnReadyToPlay()
        {
            // Readiness that arrives after Pause, Stop or OnError is ignored, so the spinner and
            // black screen stay as those calls left them.
            if(isPlaying)
            {
                loadingImage.SetActive(false);
                blackScreen.SetActive(false);
                errorMessage.SetActive(false);
            }
        }

        /// <summary>
        /// Unlike Stop, this keeps currentUrl.
        /// </summary>
        protected virtual void OnError(string msg)
        {
            blackScreen.SetActive(true);
            loadingImage.SetActive(false);
            playButton.SetActive(true);
            errorMessage.SetActive(true);
            isPlaying = false;
        }
    }
}
