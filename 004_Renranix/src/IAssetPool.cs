using System.Collections.Generic;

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
    }
}
