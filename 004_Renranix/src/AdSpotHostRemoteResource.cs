using Renranix.API.Model;
using Renranix.Logging;
using UnityEngine;
using Utils;

namespace Renranix
{
    /// <summary>
    /// The asset of an ad spot whose asset info is still to be asked: runs the request on the
    /// pool's executor when the first observer arrives, then hands on the pool's resource for that
    /// asset.
    /// </summary>
    class AdSpotHostRemoteResource : RemoteResource<Asset>
    {
        static ILogger logger = LoggerFactory.Get(typeof(AdSpotHostRemoteResource));

        public AdSpotHostRemoteResource(ICoroutine<AssetInfo> loading, AssetPool assetPool)
            : base(() => loading.Run(assetPool.Executor), loading.CancellationTokenSource)
        {
            loading.SubscribeOnComplete(assetInfo => assetPool.RequestObject(assetInfo).Subscribe(OnResourceLoaded, Interrupt))
                .SubscribeOnError(e =>
                {
                    logger.LogException(e);
                    Interrupt(e.Message, true);
                })
                .SubscribeOnCanceled(() => Interrupt("Asset info request ended without an asset", false));
        }
    }
}
