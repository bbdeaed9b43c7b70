using System;
using System.Collections.Generic;
using Renranix.API.Model;

namespace Renranix
{
    /// <summary>
    /// Loads the assets of ad spots ahead of time and tells which are ready.
    /// </summary>
    public interface IAssetPool
    {
        bool IsAssetPreloaded(string adSpotUid);

        IObservable<List<string>> CacheAssetsForAdSpots(IEnumerable<string> adSpotUids);

        IObservable<List<string>> CacheAssetsForScene(string sceneName);

        IObservable<List<string>> CacheAssetsForGame();

        void CacheAssetsForAdSpots(IEnumerable<string> adSpotUids, Action onComplete, OnInterruptedHandler onInterupt, Action<float> onProgress = null);

        void CacheAssetsForAdSpots(IEnumerable<SyncedAdSpotInfo> adSpotsInfo, Action onComplete, OnInterruptedHandler onInterupt, Action<float> onProgress = null);

        void CacheAssetsForScene(string sceneName, Action onComplete, OnInterruptedHandler onInterupt, Action<float> onProgress = null);

        void CacheAssetsForGame(Action onComplete, OnInterruptedHandler onInterupt, Action<float> onProgress = null);

        IEnumerable<Guid> GetSpotsByAsset(AssetInfo assetInfo);
    }
}
