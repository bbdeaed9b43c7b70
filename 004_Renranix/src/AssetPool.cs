/*
 * Caches ad content per ad spot in two dictionaries: one maps an ad spot uid to its AssetInfo, the
 * other maps an asset uid to the shared RemoteResource that loads it. A request for an ad spot
 * first resolves its AssetInfo through AssetLoader, then asks RequestObject for the asset, so
 * several ad spots pointing at the same asset share one download. Failed or cancelled loads are
 * dropped from the pool so a later request starts fresh. The caching methods build ad spot uid
 * lists from RenranixGameSettings and hand them to CacheAssetsTask, with callback overloads
 * layered over the observable ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renranix.API.Model;
using Renranix.Logging;
using UnityEngine;
using Utils;

namespace Renranix
{
    class AssetPool : IAssetPool
    {
        static ILogger logger = LoggerFactory.Get(typeof(AssetPool));

        internal MonoBehaviour Executor { get; private set; }
        /// <summary>
        /// Keyed by AssetInfo.Uid; an entry exists from the moment a load starts, so it may still
        /// be loading.
        /// </summary>
        Dictionary<string, RemoteResource<Asset>> objectsPool = new Dictionary<string, RemoteResource<Asset>>();
        /// <summary>
        /// Keyed by ad spot uid; filled only once a lookup completes, and never cleared here.
        /// </summary>
        Dictionary<string, AssetInfo> adSpotAssetMap = new Dictionary<string, AssetInfo>();

        internal AssetPool(MonoBehaviour executor)
        {
            Executor = executor;
        }

        /// <summary>
        /// With a known ad spot, this goes straight to RequestObject. Otherwise a lookup is started
        /// and wrapped in AdSpotHostRemoteResource, which is given this pool.
        /// </summary>
        internal IObservable<Asset> GetAssetObjectForAdSpot(string adSpotUid)
        {
            AssetInfo resultAsset = null;
            if (!adSpotAssetMap.TryGetValue(adSpotUid, out resultAsset))
            {
                var cts = new CancellationTokenSource();
                var loading = AssetLoader.GetAssetIdByAdSpotUid(adSpotUid, cts);
                // Because the map is written only on completion, calls made while a lookup is
                // still pending each start their own lookup.
                loading.SubscribeOnComplete(loadedAsset => { adSpotAssetMap[adSpotUid] = loadedAsset; });

                return new AdSpotHostRemoteResource(loading, this);
            }

            return RequestObject(resultAsset);
        }

        /// <summary>
        /// Returns the pooled resource for assetInfo.Uid, creating it and its loader on the first
        /// request. Later calls for the same uid get the same instance, whether it is still loading
        /// or already loaded.
        /// </summary>
        internal IObservable<Asset> RequestObject(AssetInfo assetInfo)
        {
            string uid = assetInfo.Uid;
            RemoteResource<Asset> remoteResource;
            if (!objectsPool.TryGetValue(uid, out remoteResource))
            {
                var cts = new CancellationTokenSource();
                var loading = AssetLoader.Load(Executor, assetInfo, cts);
                // The resource is given a function that runs the loader on Executor, and it shares
                // the same token source so cancelling it cancels the downloads.
                remoteResource = new RemoteResource<Asset>(() => loading.Run(Executor), cts);
                loading.SubscribeOnComplete(asset =>
                    {
                        // The loaded GameObject is parented under the executor's transform before
                        // the resource is marked loaded.
                        asset.GameObject.transform.SetParent(Executor.transform);
                        remoteResource.OnResourceLoaded(asset);
                    })
                    .SubscribeOnError(e =>
                    {
                        logger.LogException(e);
                        remoteResource.Interrupt(e.Message, true);
                        // Removing the entry on error or cancel lets the next RequestObject for
                        // this uid start a new load instead of returning the interrupted resource.
                        objectsPool.Remove(uid);
                    })
                    .SubscribeOnCanceled(() =>
                    {
                        logger.LogFormat(LogTag.Ad, LogType.Log, "Resource loading canceled: {0} ({1})", assetInfo.Title, assetInfo.Uid);
                        remoteResource.Interrupt("Resource loading canceled", false);
                        objectsPool.Remove(uid);
                    });

                // Stored after the handlers are attached, so the pool entry exists as soon as this
                // call returns.
                objectsPool[uid] = remoteResource;
            }

            return remoteResource;
        }

        /// <summary>
        /// True only when the ad spot's AssetInfo is already known and its pooled resource reports
        /// loaded; an ad spot whose lookup is pending, or whose asset was never requested, gives
        /// false.
        /// </summary>
        public bool IsAssetPreloaded(string adSpotUid)
        {
            AssetInfo assetInfo;
            if (adSpotAssetMap.TryGetValue(adSpotUid, out assetInfo))
            {
                RemoteResource<Asset> remoteResource;
                if (objectsPool.TryGetValue(assetInfo.Uid, out remoteResource))
                {
                    return remoteResource.IsLoaded();
                }
            }

            return false;
        }

        /// <summary>
        /// The returned CacheAssetsTask receives this pool and the uid sequence as given, without
        /// it being enumerated here.
        /// </summary>
        public IObservable<List<string>> CacheAssetsForAdSpots(IEnumerable<string> adSpotUids)
        {
            return new CacheAssetsTask(this, adSpotUids);
        }

        public IObservable<List<string>> CacheAssetsForScene(string sceneName)
        {
            // Only ad spots already synced into RenranixGameSettings are included; a scene with
            // none gives an empty uid list.
            var adSpotUids = RenranixGameSettings.Instance.SyncedAdSpots.Where(x => x.SceneInfo.Name == sceneName).Select(x => x.AdSpotUid);
            return CacheAssetsForAdSpots(adSpotUids);
        }

        public IObservable<List<string>> CacheAssetsForGame()
        {
            // Like CacheAssetsForScene but with no scene filter, so every synced ad spot is
            // included.
            var adSpotUids = RenranixGameSettings.Instance.SyncedAdSpots.Select(x => x.AdSpotUid);
            return CacheAssetsForAdSpots(adSpotUids);
        }

        public void CacheAssetsForAdSpots(IEnumerable<string> adSpotUids, Action onComplete, OnInterruptedHandler onInterrupt, Action<float> onProgress = null)
        {
            // The callback forms need onComplete; onInterrupt and onProgress are passed on as
            // given.
            if (onComplete == null)
                throw new ArgumentNullException("onComplete");

            // The uid list produced by the observable form is discarded, and onComplete takes no
            // arguments.
            CacheAssetsForAdSpots(adSpotUids)
                .Subscribe(ret => onComplete(), onInterrupt, onProgress);
        }

        public void CacheAssetsForAdSpots(IEnumerable<SyncedAdSpotInfo> adSpotsInfo, Action onComplete, OnInterruptedHandler onInterrupt, Action<float> onProgress = null)
        {
            if (onComplete == null)
                throw new ArgumentNullException("onComplete");

            CacheAssetsForAdSpots(adSpotsInfo.Select(x => x.AdSpotUid))
                .Subscribe(ret => onComplete(), onInterrupt, onProgress);
        }

        public void CacheAssetsForScene(string sceneName, Action onComplete, OnInterruptedHandler onInterrupt, Action<float> onProgress = null)
        {
            if (onComplete == null)
                throw new ArgumentNullException("onComplete");

            CacheAssetsForScene(sceneName)
                .Subscribe(ret => onComplete(), onInterrupt, onProgress);
        }

        public void CacheAssetsForGame(Action onComplete, OnInterruptedHandler onInterrupt, Action<float> onProgress = null)
        {
            if (onComplete == null)
                throw new ArgumentNullException("onComplete");

            CacheAssetsForGame()
                .Subscribe(ret => onComplete(), onInterrupt, onProgress);
        }

        /// <summary>
        /// Several ad spots may map to one asset, so this can yield more than one Guid. The query
        /// is lazy and reads adSpotAssetMap only when enumerated, so it reflects lookups completed
        /// by then.
        /// </summary>
        public IEnumerable<Guid> GetSpotsByAsset(AssetInfo assetInfo)
        {
            return adSpotAssetMap.Where(x => x.Value.Uid == assetInfo.Uid).Select(x => x.Key.ConvertToGuid());
        }
    }
}
