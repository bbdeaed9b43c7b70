using System;
using Renranix.API.Model;
using Renranix.Logging;
using Renranix.Statistics;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// A place in the game for branded content. What the spot holds in the scene (its first child)
    /// is its generic content; once the ad platform's asset for the spot's uid is loaded, a copy of
    /// it takes the generic content's place in the spot's volume.
    /// </summary>
    [AddComponentMenu("Renranix/AdSpot")]
    public class AdSpot : MonoBehaviour
    {
        private static ILogger logger = LoggerFactory.Get(typeof(AdSpot));

        [SerializeField]
        private SpotEdit dataModel = new SpotEdit();

        /// <summary>
        /// The volume's centre and size in the spot's own space.
        /// </summary>
        [SerializeField]
        private Vector3 volumeCenter = Vector3.zero;

        [SerializeField]
        private Vector3 volumeSize = Vector3.one;

        /// <summary>
        /// The box around the spot's asset.
        /// </summary>
        internal ExtendedBounds assetBounds;

        private GameObject genericContent;
        private IDisposable loading;

        /// <summary>
        /// Raised when the branded asset has taken its place in the spot.
        /// </summary>
        public event Action<AdSpot> OnBrandedAssetLoaded;

        public SpotEdit DataModel
        {
            get { return dataModel; }
        }

        /// <summary>
        /// The spot's own asset: generic content while no branded asset is loaded.
        /// </summary>
        public Asset Asset { get; private set; }

        public bool BrandedAssetLoaded { get; private set; }

        internal RenranixStatisticalData StatData { get; private set; }

        public ExtendedBounds Volume
        {
            get
            {
                return new ExtendedBounds(transform.TransformPoint(volumeCenter),
                    Vector3.Scale(volumeSize, transform.lossyScale), transform.rotation);
            }
        }

        private void Awake()
        {
            StatData = new RenranixStatisticalData();
            genericContent = transform.childCount > 0 ? transform.GetChild(0).gameObject : null;
            Asset = new Asset(new AssetInfo()) { GameObject = genericContent };
            assetBounds = genericContent != null ? ExtendedBounds.GetExtendedBounds(genericContent.transform, null) : Volume;
        }

        private void OnEnable()
        {
            var manager = RenranixManager.Instance;
            manager.RegisterAdSpot(this);
            manager.AdSpotVisibilityTracker.RegisterAdSpot(this, OnSeen);
        }

        private void Start()
        {
            StatData.BrandedAssetLoading = true;
            var subscription = RenranixManager.Instance.AssetPool.GetAssetObjectForAdSpot(dataModel.Uid)
                .Subscribe(OnAssetLoaded, OnAssetInterrupted);
            // An asset loaded before has already been handed over.
            if (StatData.BrandedAssetLoading)
            {
                loading = subscription;
            }
        }

        private void OnDisable()
        {
            // Null while the manager goes away with the game.
            var manager = RenranixManager.Instance;
            if (manager != null)
            {
                manager.UnRegisterAdSpot(this);
            }
        }

        /// <summary>
        /// A branded asset that shows up after the player has seen the spot would change under
        /// their eyes: with InterruptLoadingOnSeen its loading stops and the generic content stays.
        /// </summary>
        private void OnSeen()
        {
            if (loading != null && RenranixGameSettings.Instance.InterruptLoadingOnSeen)
            {
                loading.Dispose();
                loading = null;
                StatData.BrandedAssetLoading = false;
                logger.LogFormat(LogTag.Ad, LogType.Log, "{0}: seen before its asset loaded, generic content kept", name);
            }
        }

        private void OnAssetLoaded(Asset asset)
        {
            loading = null;
            StatData.BrandedAssetLoading = false;

            var instance = Instantiate(asset.GameObject);
            instance.name = asset.GameObject.name;
            instance.transform.SetParent(transform, false);
            instance.transform.localRotation = Quaternion.identity;
            instance.transform.localScale = Vector3.one * RenranixGameSettings.Instance.GameScale;
            instance.SetActive(true);
            // The asset's middle goes to the middle of the volume.
            instance.transform.position += Volume.Center - ExtendedBounds.GetExtendedBounds(instance.transform, null).Center;

            if (genericContent != null)
            {
                genericContent.SetActive(false);
            }

            Asset = new Asset(asset.AssetInfo) { GameObject = instance, Icon = asset.Icon, Image = asset.Image };
            assetBounds = ExtendedBounds.GetExtendedBounds(instance.transform, null);
            BrandedAssetLoaded = true;

            if (OnBrandedAssetLoaded != null)
            {
                OnBrandedAssetLoaded(this);
            }

            // A spot that had no generic content was left out of the statistics until now.
            if (genericContent == null)
            {
                RenranixManager.Instance.RegisterAdSpot(this);
            }
        }

        private void OnAssetInterrupted(string message, bool isError)
        {
            loading = null;
            StatData.BrandedAssetLoading = false;
            logger.LogFormat(LogTag.Ad, isError ? LogType.Error : LogType.Warning,
                "{0} ({1}): no branded asset, generic content kept. {2}", name, dataModel.Uid, message);
        }
    }
}
