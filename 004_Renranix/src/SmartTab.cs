/*
 * Runs a side panel that slides in from the left, lists assets as clickable previews and shows the
 * selected one as a 2D image, a 3D render or a video, with coupon and where-to-buy buttons. Create
 * instantiates the prefab from Resources. Awake then finds the child objects by path, sets up the
 * 3D renderer and video player, scales the panel to the screen and resets it to the empty state.
 * Each frame, Update moves the panel toward its open or closed position. AddAsset and RemoveAsset
 * keep smartTabAssets, the selection and the choice between the default view and the asset list in
 * step, and Open records the time that engagement reports turn into seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Renranix.API.Model;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Renranix.Api;
using UnityEngine.SceneManagement;
using System.IO;
using Renranix.Logging;
using Renranix.Common.NativePlugins;
using Utils;

namespace Renranix
{
    /// <summary>
    /// An object that can basically be described as a "Side widget with content". It could be opened and closed be the user, so it will not always block the view on the game behind it.
    /// </summary>
    public class SmartTab : MonoBehaviour
    {
        /// <summary>
        /// Chooses which of the three main-area views is visible; SetPreviewMode switches between
        /// them, and Open, Close and SelectAssetInfo branch on the current value.
        /// </summary>
        private enum PreviewMode 
        {
            TwoD,
            ThreeD,
            Video
        }

        // messages
        private const string CouponMessage = "Coupon saved to My coupons in the Renranix App";
        private const string CouponErrorMessage = "Unable to save coupon. Error occurred";

        /// <summary>
        /// Used by CheckCanvases to log its sort-order warnings.
        /// </summary>
        private static ILogger logger = LoggerFactory.Get(typeof(SmartTab));
        
        // Name of the default prefab for SmartTab
        private static string smartTabPrefabName = "Prefabs/RenranixSmartTab";
        
        /// <summary>
        /// Cached in Awake before ScaleSmartTab runs, because both scaling and the per-frame slide
        /// in Update work on it.
        /// </summary>
        private RectTransform rectTransform;
        
        /// <summary>
        /// Get, add, and remove <see cref="Action"/> listeners to SmartTab. 
        /// Will be called when the user begins to close SmartTab.
        /// </summary>
        public event Action OnClosing;
        
        /// <summary>
        /// Get, add, and remove <see cref="Action"/> listeners to SmartTab. 
        /// Will be called when the user begins to open SmartTab.
        /// </summary>
        public event Action OnOpening;
        
        /// <summary>
        /// Will be <see langword="true"/> if SmartTab opened.
        /// </summary>
        public bool IsOpened
        {
            get;
            private set;
        }
        
        [SerializeField]
        private Canvas canvas;

        /// <summary>
        /// Holds one entry per Uid, since AddAsset rejects repeats; RemoveAsset relies on list
        /// indexes to pick a neighbour to select.
        /// </summary>
        private List<AssetInfoExtended> smartTabAssets = new List<AssetInfoExtended>();
        /// <summary>
        /// Null means the empty state; SelectAssetInfo sets it and SetUIToDefaultState clears it.
        /// </summary>
        private AssetInfoExtended selectedAsset = null;
        /// <summary>
        /// Holds MaxValue while the panel is closed, so GetEngagementActionDuration gets a negative
        /// span and reports 0.
        /// </summary>
        private DateTimeOffset smartTabOpenTime = DateTimeOffset.MaxValue;

        [SerializeField]
        private SmartTabMessagePanel smartTabMessagePanel = null;

        /// <summary>
        /// SmoothDamp's velocity state; it has to survive between frames, or the slide would
        /// restart from zero speed every frame.
        /// </summary>
        private Vector2 panelMoveSpeed = Vector2.zero;
        /// <summary>
        /// Awake sets this to true, and the first Open clears it through DisableGlowing; nothing in
        /// this class sets it back to true.
        /// </summary>
        private bool glowEnabled = false;
        private PreviewMode currentPreviewMode = PreviewMode.TwoD;
        /// <summary>
        /// While false, btn_Open is hidden; Open shows the button for as long as the panel is open,
        /// and Close hides it again.
        /// </summary>
        private bool smartTabEnabled = true;

        private GameObject smartTabDefault;
        private GameObject smartTabWithAsset;
        private ScrollRect scrollRect;
        private GameObject mainImageBG;
        private Image mainImage;
        private GameObject previewTemplate;
        private GameObject btn_Open;

        private Image glowBackground;
        private Text txtTitle;
        private Text txtDescription;

        private GameObject preview3DImage;
        private GameObject videoDisplayImage;
        private SmartTabVideoPlayerBase videoPlayer;
        private GameObject btnPlayVideo;

        [SerializeField]
        SmartTabModelPreviewRendererBase previewRendererScript;

        /// <summary>
        /// Instantiates the SmartTab prefab from Resources/Prefabs under the given parent.
        /// </summary>
        internal static SmartTab Create(Transform parent, SessionInfo gameSession, bool enabledOnStart)
        {
            // Unity calls Awake inside Instantiate, so the lookups by child path run before
            // SetParent, and gameSession is assigned only afterwards; it is first read by coupon
            // requests.
            GameObject obj = MonoBehaviour.Instantiate(Resources.Load<GameObject>(smartTabPrefabName));
            obj.transform.SetParent(parent);
            var smartTab = obj.GetComponentInChildren<SmartTab>();
            smartTab.gameSession = gameSession;
            if (!enabledOnStart)
            {
                // Awake has already run at this point, so btn_Open has been found and Disable can
                // hide it.
                smartTab.Disable();
            }

            return smartTab;
        }
        
        /// <summary>
        /// Its Uid goes into the Session field of each coupon request.
        /// </summary>
        SessionInfo gameSession;

        /// <summary>
        /// Kept as CanvasGroups so that SetButtonInteractable can dim the buttons and block them.
        /// </summary>
        CanvasGroup cuponButton;
        CanvasGroup whereToBuyButton;

        /// <summary>
        /// panelRealSize is the panel size after scaling; GetPanelTargetPosition uses its width to
        /// push the closed panel fully to the left.
        /// </summary>
        Vector2 panelRealSize;
        Vector2 panelTargetPos;

        /// <summary>
        /// Screen height at the last rescale; Update compares the current height with it to notice
        /// a resolution or orientation change.
        /// </summary>
        int devScreenHeight;


        /// <summary>
        /// Resets the scale to 1 first, so that repeated calls never compound the scale factors.
        /// </summary>
        void ScaleSmartTab()
        {
            //rescale smartTab for high resolution devices
        
            rectTransform.localScale = Vector3.one;

            // Converts the screen size to inches. If Screen.dpi is 0, both values become Infinity,
            // neither branch below runs and the scale stays at 1.
            float height = Screen.height / Screen.dpi;
            float width = Screen.width / Screen.dpi;

            // Converts canvas units to pixels, assuming the CanvasScaler matches on height.
            float canvasScale = Screen.height / GetComponentInParent<CanvasScaler>().referenceResolution.y;

            float smartTabHeight = rectTransform.rect.height * canvasScale;

            float smartTabWidth = rectTransform.rect.width * canvasScale;

            float scaleValueH = Screen.height / smartTabHeight;
            float scaleValueW = Screen.width / smartTabWidth;


            // A screen at most 4 inches tall makes the panel fill the full height, if the result
            // still fits the width. Example: a 2340x1080 screen at 400 dpi is 2.7 inches tall;
            // with a reference height of 1080 and a 540x720 panel, scaleValueH = 1080/720 = 1.5,
            // and 540*1.5 = 810 < 2340, so the scale becomes 1.5.
            if (height <= 4 && smartTabWidth * scaleValueH < Screen.width)
            {
                rectTransform.localScale *= scaleValueH;
            }
            else if(width <= 4 && smartTabHeight * scaleValueW < Screen.height)
            {
                rectTransform.localScale *= scaleValueW;
            }

            // The x scale alone is used because both branches scale uniformly. In the example
            // above this gives (810, 1080).
            panelRealSize = rectTransform.rect.size * rectTransform.localScale.x;
            // Snaps straight to the target so a rescale does not animate.
            rectTransform.anchoredPosition = GetPanelTargetPosition();

            devScreenHeight = Screen.height;

            // The render texture is rebuilt in pixels for the new size.
            preview3DImage.GetComponent<RawImage>().texture = previewRendererScript.UpdateRenderTextureForCamera(GetSizeOf3dPreview());
        }


        /// <summary>
        /// When open, the panel sits at its anchor; when closed, it is shifted left by its full
        /// scaled width.
        /// </summary>
        Vector2 GetPanelTargetPosition()
        {
            return IsOpened ? Vector2.zero : new Vector2(-panelRealSize.x, 0);
        }


        void Awake()
        {
            // Called once by hand for the current scene, because activeSceneChanged fires only on
            // later changes.
            SceneChanged(SceneManager.GetActiveScene(), SceneManager.GetActiveScene());
            SceneManager.activeSceneChanged += SceneChanged;

            rectTransform = GetComponent<RectTransform>();
            
            // Must come before ConfigureComponents, which uses preview3DImage and videoPlayer;
            // ScaleSmartTab needs the renderer that ConfigureComponents creates.
            FindAndAssignComponents();
            ConfigureComponents();

            ScaleSmartTab();

            // The template only serves as a source for clones; AssetInfoExtended activates each
            // clone.
            previewTemplate.SetActive(false);
            glowEnabled = true;

            smartTabMessagePanel.SetActive(false);

            // This also forces 2D mode, which hides the 3D and video views that
            // ConfigureComponents may have left active.
            SetUIToDefaultState();
        }
        
        
        /// <summary>
        /// Each path follows the prefab hierarchy. If a child is renamed, Transform.Find returns
        /// null and the next member access throws NullReferenceException.
        /// </summary>
        void FindAndAssignComponents()
        {
            smartTabDefault = transform.Find("Default").gameObject;
            smartTabWithAsset = transform.Find("WithAssets").gameObject;
            scrollRect = transform.Find("WithAssets/sr_Assets").GetComponent<ScrollRect>();
            mainImageBG = transform.Find("WithAssets/panel_MainImageBG/img_MainImageBG").gameObject;
            mainImage = transform.Find("WithAssets/panel_MainImageBG/img_MainImageBG/img_MainImage").GetComponent<Image>();
            btn_Open = transform.Find("btn_Open").gameObject;
            glowBackground = transform.Find("btn_Open/img_BtnOpen_Glow").GetComponent<Image>();
            cuponButton = transform.Find("WithAssets/BottomPanel/btn_Cupon").GetComponent<CanvasGroup>();
            whereToBuyButton = transform.Find("WithAssets/BottomPanel/btn_WhereToBuy").GetComponent<CanvasGroup>();
            previewTemplate = scrollRect.transform.Find("Viewport/Content/img_Template").gameObject;
            txtTitle = transform.Find("WithAssets/lbl_Title").GetComponent<Text>();
            txtDescription = transform.Find("WithAssets/lbl_Description").GetComponent<Text>();
            preview3DImage = transform.Find("WithAssets/panel_MainImageBG/img_3DPreview").gameObject;
            videoDisplayImage = transform.Find("WithAssets/panel_MainImageBG/img_VideoDisplay").gameObject;
            btnPlayVideo = transform.Find("WithAssets/panel_MainImageBG/img_VideoDisplay/btn_PlayVideo").gameObject;
            videoPlayer = videoDisplayImage.GetComponent<SmartTabVideoPlayerBase>();
        }
        
        void ConfigureComponents()
        {
            // SmartTab3dPreview must be a sibling under the SmartTab's parent. The renderer
            // component is added here at runtime and replaces whatever was in the serialized
            // field.
            GameObject objFolder = transform.parent.Find("SmartTab3dPreview").gameObject;
            previewRendererScript = objFolder.AddComponent<SmartTabModelPreviewLayers>();
            previewRendererScript.InitRenderer();
            preview3DImage.GetComponent<RawImage>().texture = previewRendererScript.UpdateRenderTextureForCamera(GetSizeOf3dPreview());
            
            // SwitchDefaultState(true) shows the empty panel until the first asset arrives.
            videoPlayer.Init();
            
            SwitchDefaultState(true);
        }


        /// <summary>
        /// Turns the preview rect from canvas units into whole pixels. Example: a 400x300 rect with
        /// reference height 1080 on a 2160-pixel screen gives 800x600.
        /// </summary>
        Vector2 GetSizeOf3dPreview()
        {
            var previewRect3dImageTransform = preview3DImage.GetComponent<RectTransform>();
            var previewRect3dImage = previewRect3dImageTransform.rect;
            float canvasScale = Screen.height / canvas.GetComponent<CanvasScaler>().referenceResolution.y;

            return new Vector2(Mathf.CeilToInt(previewRect3dImage.width * canvasScale), Mathf.CeilToInt(previewRect3dImage.height * canvasScale));
        }


        void Update()
        {
            // Uses unscaled time so the slide still moves when Time.timeScale is 0. The smooth
            // time is 0.1 s, with no speed limit.
            rectTransform.anchoredPosition = Vector2.SmoothDamp(rectTransform.anchoredPosition, GetPanelTargetPosition(), ref panelMoveSpeed, 0.1f, float.PositiveInfinity, Time.unscaledDeltaTime);

            // The glow runs every frame while glowEnabled is set.
            GlowPulseUpdate();
            
            // Rescales only when the height has changed since the last scale.
            if (devScreenHeight != Screen.height) ScaleSmartTab();
        }


        /// <summary>
        /// SmartTab needs an EventSystem that copes with custom components like UIPointerDownHandler. 
        /// So, if there is no current EventSystem, add new EventSystem.
        /// </summary>
        static void SetupEventSystem()
        {
            // Runs on every scene change, because a new scene may arrive without an EventSystem.
            // The one created here gets a StandaloneInputModule.
            if (EventSystem.current == null)
            {
                var insertedEventSystemGO = new GameObject("RenranixEventSystem", new Type[] { typeof(EventSystem), typeof(StandaloneInputModule) });
                EventSystem.current = insertedEventSystemGO.GetComponent<EventSystem>();
            }
        }

        /// <summary>
        /// Only logs a warning for each other canvas whose sortingOrder is greater than or equal to
        /// the panel's; it changes nothing.
        /// </summary>
        private void CheckCanvases(Canvas smartTabCanvas)
        {
            Canvas[] canvases = GameObject.FindObjectsOfType<Canvas>();

            foreach (var canvas in canvases)
            {
                if (canvas != smartTabCanvas && canvas.sortingOrder >= smartTabCanvas.sortingOrder)
                {
                    logger.LogFormat(LogTag.UI, LogType.Warning, @"You have the canvas ({0}) on the scene with the sort order greater or equal than sort order of SmartTab's canvas. It may happen that SmartTabs works incorrectly!", canvas.gameObject.name);
                }
            }
        }

        /// <summary>
        /// Both scene arguments are ignored. The check is skipped when the parent has no Canvas.
        /// </summary>
        protected void SceneChanged(Scene sc1, Scene sc2)
        {
            SetupEventSystem();

            var canvas = transform.parent.GetComponent<Canvas>();
            if (canvas != null)
                CheckCanvases(canvas);
        }

        /// <summary>
        /// PingPong moves alpha from 0 to 1 in about 0.67 s and back, one full pulse every 1.33 s.
        /// </summary>
        void GlowPulseUpdate()
        {
            if (!glowEnabled)
                return;

            Color col = glowBackground.color;
            col.a = Mathf.PingPong(Time.time * 1.5f, 1f);
            glowBackground.color = col;
        }


        /// <summary>
        /// Adds to the current velocity instead of replacing it, so repeated calls build up the
        /// fling.
        /// </summary>
        internal void ScrollLeftRight(float scroll)
        {
            scrollRect.velocity += new Vector2(scroll, 0);
        }


        /// <summary>
        /// Opens or closes SmartTab, depending on the current state of <see cref="IsOpened"/>.
        /// </summary>
        public void Toggle()
        {
            if (IsOpened)
            {
                Close();
            }
            else
            {
                Open();
            }
        }


        /// <summary>
        /// Opens SmartTab.
        /// </summary>
        public void Open()
        {
            // Calling Open again while open does nothing, so no second open time or engagement
            // report is recorded.
            if (IsOpened)
                return;

            if (!smartTabEnabled)
            {
                btn_Open.gameObject.SetActive(true);
            }

            // Set before the report, so the "smarttab" engagement sent just below carries a
            // duration of about 0 seconds.
            smartTabOpenTime = DateTimeOffset.Now;
            if (selectedAsset != null)
            {
                MonoBehaviourSingleton<RenranixManager, LoggerFactory>.Instance.SendEngagementData(selectedAsset.AssetInfo, "smarttab", GetEngagementActionDuration());
            }

            // Listeners run before IsOpened turns true, so they still see the closed state.
            OnOpening?.Invoke();
            
            DisableGlowing();

            IsOpened = true;
            
            // Only 3D mode needs its renderer back on, because Close switched it off.
            if (currentPreviewMode == PreviewMode.ThreeD)
            {
                previewRendererScript.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Closes SmartTab.
        /// </summary>
        public void Close()
        {
            if (!IsOpened)
                return;

            // Listeners run while IsOpened is still true.
            OnClosing?.Invoke();

            if (currentPreviewMode == PreviewMode.ThreeD)
            {
                previewRendererScript.gameObject.SetActive(false);
            }
            
            if (currentPreviewMode == PreviewMode.Video)
            {
                // StopVideo also brings back the play button for the next open.
                StopVideo();
            }

            smartTabOpenTime = DateTimeOffset.MaxValue;

            if (!smartTabEnabled)
            {
                btn_Open.gameObject.SetActive(false);
            }

            IsOpened = false;
        }

        /// <summary>
        /// Enable SmartTab UI
        /// </summary>
        public void Enable()
        {
            btn_Open.gameObject.SetActive(true);
            smartTabEnabled = true;
        }

        /// <summary>
        /// Disables SmartTab UI completely. User has no opportunity to open it.
        /// </summary>
        public void Disable()
        {
            btn_Open.gameObject.SetActive(false);
            smartTabEnabled = false;

            // smartTabEnabled is already false here, so Close keeps btn_Open hidden.
            if (IsOpened)
                Close();
        }
        
        void DisableGlowing()
        {
            glowEnabled = false;
            glowBackground.gameObject.SetActive(false);
        }


        /// <summary>
        /// The two roots are always shown one at a time: true shows the empty panel, false shows
        /// the asset list.
        /// </summary>
        void SwitchDefaultState(bool def)
        {
            smartTabDefault.SetActive(def);
            smartTabWithAsset.SetActive(!def);
        }

        
        /// <summary>
        /// Add asset in SmartTab.
        /// Does nothing if the asset has no images or an asset with the same key has already been added.
        /// </summary>
        internal void AddAsset(Asset asset)
        {
            // Empty assets and assets missing the icon or full image are skipped, because
            // AssetInfoExtended builds sprites from both.
            if (asset.IsEmpty)
                return;

            if (asset.Icon == null || asset.Image == null)
                return;

            // Duplicates are found by Uid with a linear scan.
            if (smartTabAssets.Find(x => x.AssetInfo.Uid == asset.AssetInfo.Uid) != null)
                return;

            // The clone is placed under the scroll content, and OnPreviewClick is passed in so
            // that a pointer down on it selects this asset.
            var infoExtended = new AssetInfoExtended(asset, Instantiate(previewTemplate), scrollRect.content, OnPreviewClick);
            smartTabAssets.Add(infoExtended);
            // Only the first asset is selected automatically and switches the panel to the list;
            // later additions leave the selection alone.
            if (smartTabAssets.Count == 1)
            {
                SelectAssetInfo(infoExtended);
                SwitchDefaultState(false);
            }

            // A negative x velocity flings the list, drawing attention to the new preview.
            ScrollLeftRight(-400);
        }


        /// <summary>
        /// Remove asset from SmartTab.
        /// Does nothing if there is no asset with the same key.
        /// </summary>
        internal void RemoveAsset(Asset asset)
        {
            // A neighbour is selected before removal, while the indexes are still valid. Example:
            // with three assets, removing index 2 selects index 1; removing index 0 selects index
            // 1, which then becomes index 0.
            int index = smartTabAssets.FindIndex(x => x.AssetInfo.Uid == asset.AssetInfo.Uid);
            if (index != -1)
            {
                if (smartTabAssets.Count > 1)
                {
                    if (index + 1 < smartTabAssets.Count)
                    {
                        SelectAssetInfo(index + 1);
                    }
                    else
                    {
                        SelectAssetInfo(index - 1);
                    }
                }
                else
                {
                    // The last asset is going away, so the selection, buttons and texts are
                    // cleared.
                    SetUIToDefaultState();
                }
                // Unity's Destroy takes effect at the end of the frame; the list entry is removed
                // at once.
                Destroy(smartTabAssets[index].GO);
                smartTabAssets.RemoveAt(index);

                if (smartTabAssets.Count == 0)
                {
                    SwitchDefaultState(true);
                }
            }

        }


        /// <summary>
        /// Disabled buttons are drawn at half alpha. The button object must carry an EventTrigger,
        /// or the GetComponent result is null and the call throws.
        /// </summary>
        void SetButtonInteractable(CanvasGroup button, bool val)
        {
            button.alpha = val ? 1f : .5f;
            button.GetComponent<EventTrigger>().enabled = val;
            button.interactable = val;
        }
        

        /// <summary>
        /// Indexes out of range are ignored, so RemoveAsset can pass index - 1 or index + 1 without
        /// its own check.
        /// </summary>
        void SelectAssetInfo(int index)
        {
            if (index >= 0 && index < smartTabAssets.Count)
                SelectAssetInfo(smartTabAssets[index]);
        }


        /// <summary>
        /// Returns the time elapsed between opening SmartTab and the current moment in seconds, or zero, if this value is negative.
        /// </summary>
        int GetEngagementActionDuration()
        {
            // Example: opened 12.9 s ago gives 12, since the cast truncates; while closed, the
            // open time is MaxValue, the span is negative and the result is 0.
            var timeSpan = DateTimeOffset.Now.Subtract(smartTabOpenTime);

            return (timeSpan.TotalSeconds < 0) ? 0 : (int)timeSpan.TotalSeconds;
        }


        /// <summary>
        /// The "3d" report is sent only when the panel is open, the asset changes and 3D mode is
        /// active; its duration counts from opening, not from the previous selection.
        /// </summary>
        void SelectAssetInfo(AssetInfoExtended assetInfo)
        {
            if (assetInfo != null)
            {
                if (IsOpened && selectedAsset != assetInfo)
                {
                    // asset representation changes to another asset
                    if (currentPreviewMode == PreviewMode.ThreeD)
                    {
                        MonoBehaviourSingleton<RenranixManager, LoggerFactory>.Instance.SendEngagementData(assetInfo.AssetInfo, "3d", GetEngagementActionDuration());
                    }
                }

                selectedAsset = assetInfo;

                mainImage.sprite = selectedAsset.Image;
                // White undoes the transparent colour that the default state uses to hide the
                // empty image.
                mainImage.color = Color.white;

                // Coupon is always available for a selection; where-to-buy needs a non-empty URL.
                SetButtonInteractable(cuponButton, true);
                SetButtonInteractable(whereToBuyButton, !String.IsNullOrEmpty(selectedAsset.AssetInfo.WhereToBuy));

                SetTextDataForAssetInfo(selectedAsset);

                //update 3D preview stuff
                previewRendererScript.SetObjectForPreview(assetInfo.SourceGameObject, assetInfo.SourceObjectBounds);

                // The 3D object is updated above even outside 3D mode, so switching to 3D later
                // shows the right model; a playing video belongs to the old asset and is stopped.
                if (currentPreviewMode == PreviewMode.Video)
                    StopVideo();


                // The video display is shown only in the video view, and only when the current
                // platform has a video url for this asset.
                string url = GetVideoUrl();
                SetVideoUIEnabled(currentPreviewMode == PreviewMode.Video && url != null);
            }
            else
            {
                // A null argument clears the selection rather than keeping the old one.
                SetUIToDefaultState();
            }
        }
        
        void Set3DPreviewModel(AssetInfoExtended assetInfo)
        {
            previewRendererScript.gameObject.SetActive(true);
            previewRendererScript.SetObjectForPreview(assetInfo.SourceGameObject, assetInfo.SourceObjectBounds);
        }


        void UnpauseSmartTab()
        {
            switch(currentPreviewMode)
            {
                case PreviewMode.ThreeD:
                    Unpause3DPreview();
                    break;
                
                case PreviewMode.TwoD:
                    break;
                
                case PreviewMode.Video:
                    break;
            }
        }

        /// <summary>
        /// Deactivate <see cref="previewRendererScript.gameObject"/>
        /// </summary>
        void Pause3DPreview()
        {
            previewRendererScript.gameObject.SetActive(false);
        }

        /// <summary>
        /// Activate <see cref="previewRendererScript.gameObject"/>
        /// </summary>
        void Unpause3DPreview()
        {
            previewRendererScript.gameObject.SetActive(true);
        }

        /// <summary>
        /// Does nothing without a selection; otherwise it sends the "video" report before playback
        /// starts.
        /// </summary>
        void PlayVideo()
        {
            if (selectedAsset == null)
                return;

            string url = GetVideoUrl();

            MonoBehaviourSingleton<RenranixManager, LoggerFactory>.Instance.SendEngagementData(selectedAsset.AssetInfo, "video", GetEngagementActionDuration());
            videoPlayer.Play(url);
        }
        
        /// <summary>
        /// Mobile platforms get VideoMobile, all others VideoStandalone; null when nothing is
        /// selected.
        /// </summary>
        protected string GetVideoUrl()
        {
            if (selectedAsset == null)
                return null;
            
            return PlatformInfo.IsMobilePlatform() ? selectedAsset.AssetInfo.VideoMobile : selectedAsset.AssetInfo.VideoStandalone;
        }

        /// <summary>
        /// The play button is shown again so the user can restart playback.
        /// </summary>
        void StopVideo()
        {
            videoPlayer.Stop();
            btnPlayVideo.SetActive(true);
        }

        void PauseVideo()
        {
            videoPlayer.Pause();
            btnPlayVideo.SetActive(true);
        }

        void UnpauseVideo()
        {
            videoPlayer.Unpause();
        }

        void SetVideoUIEnabled(bool enabled)
        {
            videoDisplayImage.SetActive(enabled);
        }

        /// <summary>
        /// SetPreviewMode(TwoD) also stops any video and hides the 3D view, and the transparent
        /// colour hides the empty main image.
        /// </summary>
        void SetUIToDefaultState()
        {
            selectedAsset = null;

            mainImage.sprite = null;
            mainImage.color = new Color(0, 0, 0, 0);

            SetButtonInteractable(cuponButton, false);
            SetButtonInteractable(whereToBuyButton, false);

            SetTextDataForAssetInfo(null);

            SetPreviewMode(PreviewMode.TwoD);
        }
        

        /// <summary>
        /// A null title or description clears its label instead of leaving the previous asset's
        /// text.
        /// </summary>
        void SetTextDataForAssetInfo(AssetInfoExtended assetInfo)
        {
            if (assetInfo != null)
            {
                txtTitle.text = assetInfo.AssetInfo.Title ?? "";
                txtDescription.text = assetInfo.AssetInfo.Description ?? "";
            }
            else 
            {
                txtTitle.text = "";
                txtDescription.text = "";
            }
        }


        /// <summary>
        /// activeSceneChanged is static and would otherwise keep calling SceneChanged on a
        /// destroyed panel, whose transform access would throw.
        /// </summary>
        void OnDestroy()
        {
            SceneManager.activeSceneChanged -= SceneChanged;
        }


        internal void OnPreviewClick(AssetInfoExtended clickedPreview)
        {
            SelectAssetInfo(clickedPreview);
        }


        internal void OnBtnOpenHidePressed()
        {
            Toggle();
        }


        internal void OnButtonClosePressed()
        {
            Close();
        }
        
        
        /// <summary>
        /// The panel is configured before it is shown. This one panel serves all messages, so a
        /// later message replaces the "Saving coupon.." one.
        /// </summary>
        void ShowMessageWindow(SmartTabMessagePanelConfiguration configuration)
        {
            smartTabMessagePanel.Configure(configuration);
            smartTabMessagePanel.SetActive(true);
        }

        /// <summary>
        /// Builds the two-button success message and reports a "coupon" engagement with the time
        /// since opening.
        /// </summary>
        void CouponSaved(AssetInfo assetInfo)
        {
            var configuration = new SmartTabMessagePanelConfiguration
            {
                MessageText = CouponMessage,
                Btn1Text = "Open Renranix App",
                Btn2Text =  "Close",
                Btn1Action = () =>
                {
                    // The deep-linking service is looked up when the button is pressed, not when
                    // the message is built.
                    var dl = ServiceLocator.Instance.GetService<IDeepLinking>();
                    var renranixAppLinkInfo = dl.GetCompanionAppInfo();

                    if (dl.IsUrlSchemeSupported(renranixAppLinkInfo))
                    {
                        // The deep link opens the coupon's asset, the one selected when the
                        // coupon was asked for, even if the selection has changed since.
                        dl.RunApp(renranixAppLinkInfo, $"module/coupons/details/{assetInfo.Id}");
                    }
                    else
                    {
                        // If the app's URL scheme is not supported, the user is sent to install it
                        // instead.
                        dl.ForwardToInstall(renranixAppLinkInfo);
                    }
                },
                Btn2Action = () => smartTabMessagePanel.SetActive(false)
            };
            
            ShowMessageWindow(configuration);
            
            MonoBehaviourSingleton<RenranixManager, LoggerFactory>.Instance.SendEngagementData(assetInfo, "coupon", GetEngagementActionDuration());
        }
        
        
        internal void OnBtnGetCuponPressed()
        {
            // Without a selection there is no asset to attach the coupon to.
            if (selectedAsset == null)
                return;

            ShowMessageWindow(new SmartTabMessagePanelConfiguration { MessageText = "Saving coupon.." });
            
            // Kept for the answer, as the selection may change or be cleared while it is on its way.
            var assetInfo = selectedAsset.AssetInfo;
            // The request carries the asset Id and the session Uid; gameSession is set by Create
            // and is read here.
            var preparedRequest = RenranixNetApi.PrepareRequestForCreateCoupon(new Coupon
            {
                Asset = selectedAsset.AssetInfo.Id,
                Session = gameSession.Uid,
            });
            
            // The success callback and an HTTP 409 Conflict both end in CouponSaved with the asset
            // captured above.
            RenranixNetApi.OnRequestError(preparedRequest.OnRawReceive((WWW www) =>
                 {
                     CouponSaved(assetInfo);
                 }),
                 (QueryErrorDetails errorDetails) =>
                 {
                     if (errorDetails.ResponseStatusCode == 409)
                     {
                         CouponSaved(assetInfo);
                     }
                     else
                     {
                         ShowMessageWindow(new SmartTabMessagePanelConfiguration
                         {
                             MessageText = CouponErrorMessage,
                             Btn2Text =  "Close",
                             Btn2Action = () => smartTabMessagePanel.SetActive(false)
                         });
                         
                         // Other errors replace the progress message with a single Close button
                         // and log the details.
                         errorDetails.LogError(LogType.Error);
                     }
                 }
            );

            // The request runs as a coroutine on this MonoBehaviour, so Unity stops it if this
            // object is disabled or destroyed.
            StartCoroutine(preparedRequest.Send());
        }


        internal void OnBtnWhereToBuyPressed()
        {
            // Checked again here, because the button's state may not match the current selection.
            if (selectedAsset != null && !String.IsNullOrEmpty(selectedAsset.AssetInfo.WhereToBuy))
            {
                Application.OpenURL(selectedAsset.AssetInfo.WhereToBuy);
            }
        }

        public void OnBtnPlayVideoPressed()
        {
            PlayVideo();
        }


        public void OnSmartTabMessagePanelBtn1Pressed()
        {
            smartTabMessagePanel.OnBtn1Pressed();
        }


        public void OnSmartTabMessagePanelBtn2Pressed()
        {
            smartTabMessagePanel.OnBtn2Pressed();
        }

        public void OnTglSmartTabModeChange(Toggle toggle)
        {
            // Skips the call from the toggle that turned off, so each mode switch is handled once,
            // by the toggle that turned on.
            if (!toggle.isOn)
                return;

            // Modes are chosen by the toggle object's name; any other name changes nothing.
            switch(toggle.name)
            {
                case "tgl_2d":
                    SetPreviewMode(PreviewMode.TwoD);
                    break;
                case "tgl_3d":
                    SetPreviewMode(PreviewMode.ThreeD);
                    break;
                case "tgl_Video":
                    SetPreviewMode(PreviewMode.Video);
                    break;
            }
        }

        /// <summary>
        /// videoPlayer sits on videoDisplayImage, so this also hides the object that
        /// SetVideoUIEnabled controls.
        /// </summary>
        void DisableAllPreviews()
        {
            mainImageBG.SetActive(false);
            previewRendererScript.gameObject.SetActive(false);
            preview3DImage.SetActive(false);
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }

        /// <summary>
        /// Everything is hidden first, so exactly one view is active afterwards.
        /// </summary>
        void SetPreviewMode(PreviewMode mode)
        {
            DisableAllPreviews();

            currentPreviewMode = mode;
            switch(mode)
            {
                case PreviewMode.ThreeD:
                    previewRendererScript.gameObject.SetActive(true);
                    preview3DImage.SetActive(true);

                    // Entering 3D sends a "3d" report only while the panel is open and an asset is
                    // selected.
                    if (IsOpened && selectedAsset != null)
                    {
                        MonoBehaviourSingleton<RenranixManager, LoggerFactory>.Instance.SendEngagementData(selectedAsset.AssetInfo, "3d", GetEngagementActionDuration());
                    }
                    break;
                case PreviewMode.TwoD:
                    mainImageBG.SetActive(true);
                    break;
                case PreviewMode.Video:
                    // SetVideoUIEnabled acts on the same object this line activates, so the video
                    // view stays visible only when GetVideoUrl returns a non-null URL.
                    videoPlayer.gameObject.SetActive(true);
                    btnPlayVideo.SetActive(true);
                    SetVideoUIEnabled(GetVideoUrl() != null);
                    break;
            }
        }
    }
}
