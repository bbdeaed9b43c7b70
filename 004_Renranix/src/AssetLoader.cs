/*
 * Fetches ad content over the network in two steps: first it resolves an ad spot uid to its
 * AssetInfo, then it downloads that asset's platform-specific model file and its optional icon and
 * image. Each step is wrapped as a cancellable coroutine, so the caller decides when and on which
 * MonoBehaviour it runs. Download and request failures are handed to RenranixNetApi error
 * callbacks rather than returned.
 */
using System;
using System.Collections;
using UnityEngine;
using Renranix.API.Model;
using UnityEngine.Networking;
using Renranix.Logging;
using Utils;
using Renranix.Selvirio;

namespace Renranix
{
    static class AssetLoader
    {
        static ILogger logger = LoggerFactory.Get(typeof(AssetLoader));

        /// <summary>
        /// Only builds the coroutine; the lookup request is sent when the returned coroutine is
        /// run, and the same token source governs its cancellation.
        /// </summary>
        public static ICoroutine<AssetInfo> GetAssetIdByAdSpotUid(string adSpotUid, CancellationTokenSource cancellationTokenSource)
        {
            return CoroutineEx.Create<AssetInfo>((oncomplete, ct) => RequestAssetIdForAdspot(oncomplete, ct, adSpotUid), cancellationTokenSource);
        }
        /// <summary>
        /// Results are collected into one Asset seeded with assetInfo, and each sub-download writes
        /// its own field through the setter it was added with. The model download always runs,
        /// while the icon and image downloads are added only when their paths are set.
        /// </summary>
        public static ICoroutine<Asset> Load(MonoBehaviour executor, AssetInfo assetInfo, CancellationTokenSource cts)
        {
            var selvirioFileBuilder = ServiceLocator.Instance.GetService<ITBSOFileBuilder>();
            var assetsLoader = new ParallelCoroutineExecutor<Asset>(executor, cts, new Asset(assetInfo));

            string downloadPath = "";
            // GetCurrentPlatform only returns these three values, so downloadPath is always
            // reassigned from its empty default.
            switch (GetCurrentPlatform())
            {
                case Platform.Standalone:
                    downloadPath = assetInfo.FileStandalone;
                    break;
                case Platform.Ios:
                    downloadPath = assetInfo.FileIos;
                   break;
                case Platform.Android:
                    downloadPath = assetInfo.FileAndroid;
                    break;
            }

            // The model bytes go straight into CreateFromSELVIRIOFile, so the file for the running
            // platform must match what that builder reads.
            var selvirioDownloader = CoroutineEx
                .Create<byte[]>((onComplete, ct) => DownloadBytes(onComplete, ct, downloadPath), cts)
                .Next<GameObject>(selvirioFileBuilder.CreateFromSELVIRIOFile);

            // The GameObject built from the downloaded bytes, not the bytes themselves, is what
            // ends up on the Asset.
            assetsLoader.Add(selvirioDownloader, (gameObject, asset)=> asset.GameObject = gameObject);

            // The icon and image coroutines are created without cts, unlike the model download.
            if (!string.IsNullOrEmpty(assetInfo.FileIcon))
            {
                assetsLoader.Add(CoroutineEx.Create<Texture2D>((onComplete, ct) => DownloadImage(onComplete, ct, assetInfo.FileIcon)),
                    (texture, asset) => { asset.Icon = texture; });
            }

            if (!string.IsNullOrEmpty(assetInfo.FileImage))
            {
                assetsLoader.Add(CoroutineEx.Create<Texture2D>((onComplete, ct) => DownloadImage(onComplete, ct, assetInfo.FileImage)),
                    (texture, asset) => { asset.Image = texture; });
            }

            return assetsLoader;
        }

        /// <summary>
        /// Any runtime other than Android and iPhone player, the editor included, is treated as
        /// Standalone and gets FileStandalone.
        /// </summary>
        public static Platform GetCurrentPlatform()
        {
            if (Application.platform == RuntimePlatform.Android)
                return Platform.Android;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return Platform.Ios;
            else
                return Platform.Standalone;
        }

        /// <summary>
        /// The texture is read from the raw response and passed to onComplete; on failure only an
        /// error is logged.
        /// </summary>
        private static IEnumerator DownloadImage(Action<Texture2D> onComplete, CancellationToken ct, string url)
        {
            var request = RenranixNetApi.OnRequestError(WWWRequest.Make(url).OnRawReceive(www => onComplete(www.texture)),
                errorDetails => { errorDetails.LogError("Unable to download texture"); });
            return request.Send();
        }

        /// <summary>
        /// Same request pattern as DownloadImage but hands over the raw response bytes, which Load
        /// feeds to the model builder.
        /// </summary>
        private static IEnumerator DownloadBytes(Action<byte[]> onComplete, CancellationToken ct, string url)
        {
            var request = RenranixNetApi.OnRequestError(WWWRequest.Make(url).OnRawReceive(www => onComplete(www.bytes)),
                errorDetails => { errorDetails.LogError("Unable to download resource"); });
            return request.Send();
        }

        /// <summary>
        /// Sends the ad-spot asset request and deserializes the JSON reply into AssetInfo before
        /// calling onComplete.
        /// </summary>
        private static IEnumerator RequestAssetIdForAdspot(Action<AssetInfo> onComplete, CancellationToken ct, string adSpotUid)
        {
            var request = RenranixNetApi.OnRequestError(
                      RenranixNetApi.PrepareRequestForAdSpotAsset(adSpotUid)
                        .DeserializeOnReceive<AssetInfo>(
                            asset => { onComplete(asset); },
                            (e, json) => WWWRequestExtensions.DeserializeErrorHandler.Handle(e, json)),
                  errorDetails =>
                  {
                      // An ad spot that exists but has no assets is logged as a warning only,
                      // while the two other error cases throw.
                      if (errorDetails.Code == Api.QueryErrorDetails.ApiErrorCode.SpotAssetsNotFound)
                      {
                          logger.Log(LogTag.Ad, LogType.Warning, $"{adSpotUid}: {errorDetails.Detail}");
                      }
                      else if (errorDetails.Code == Api.QueryErrorDetails.ApiErrorCode.NotFound)
                      {
                          // NotFound means the ad spot itself is unknown, which is reported
                          // separately from the generic case that includes the full error details.
                          throw new Exception($"AdSpot({adSpotUid}) asset request error. AdSpot is not found");
                      }
                      else
                      {
                          throw new Exception($"AdSpot({adSpotUid}) asset request error. {Environment.NewLine}{errorDetails.ToString()}");
                      }
                  });
            return request.Send();
        }
    }
}
