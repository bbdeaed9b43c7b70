/*
 * A coroutine on the executor first waits for the advertising id, then repeats create-session
 * requests until one yields a SessionInfo. The deserialize callback is the only place that sets
 * SessionInfo, so its being non-null, not the request's status, ends the loop. Resolved and
 * SessionInfo are set before onResolved runs.
 */
using System;
using System.Collections;
using Renranix.API.Model;
using Renranix.Common.NativePlugins;
using Renranix.Logging;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// Creates the game session on the ad platform as soon as it is made, asking again after the
    /// given delay while the request fails, and calls onResolved once the session is known.
    /// </summary>
    internal class GameSessionResolver
    {
        private static ILogger logger = LoggerFactory.Get(typeof(GameSessionResolver));

        private readonly Action onResolved;
        private readonly float retryDelaySeconds;

        public bool Resolved { get; private set; }

        public SessionInfo SessionInfo { get; private set; }

        public GameSessionResolver(MonoBehaviour executor, Action onResolved, float retryDelaySeconds)
        {
            this.onResolved = onResolved;
            this.retryDelaySeconds = retryDelaySeconds;

            // StartCoroutine runs Resolve up to its first yield inside this constructor. The rest
            // follows on later frames and stops if the executor is destroyed or its GameObject
            // deactivated.
            executor.StartCoroutine(Resolve());
        }

        private IEnumerator Resolve()
        {
            // The device id arrives through a callback; a device that can't give one sends none.
            string deviceId = null;
            bool deviceIdReceived = false;
            bool deviceIdRequested = ServiceLocator.Instance.GetService<IDeviceUIDProvider>()
                .RequestAdvertisingIdentifierAsync((advertisingId, trackingEnabled, error) =>
                {
                    deviceId = advertisingId;
                    deviceIdReceived = true;
                });

            // A false return means no callback is expected, so there is no wait. Otherwise the
            // loop waits one frame at a time for the callback.
            while (deviceIdRequested && !deviceIdReceived)
            {
                yield return null;
            }

            while (true)
            {
                var request = RenranixNetApi.PrepareRequestForCreateGameSession(new SessionEdit { DeviceId = deviceId })
                    .DeserializeOnReceive<SessionInfo>(
                        sessionInfo => { SessionInfo = sessionInfo; },
                        (e, json) => WWWRequestExtensions.DeserializeErrorHandler.Handle(e, json));
                RenranixNetApi.OnRequestError(request, errorDetails => errorDetails.LogError("Unable to create game session"));

                yield return request.Send();

                // A failed request or an undeserializable response leaves SessionInfo null and
                // leads to another try.
                if (SessionInfo != null)
                {
                    break;
                }

                logger.LogFormat(LogTag.CreateSessionInfo, LogType.Warning, "Game session not created, next try in {0} s", retryDelaySeconds);
                // There is no retry limit; only a created session ends the loop.
                yield return new WaitForSeconds(retryDelaySeconds);
            }

            Resolved = true;
            logger.LogFormat(LogTag.CreateSessionInfo, LogType.Log, "Game session resolved: {0}", SessionInfo.Uid);
            onResolved();
        }
    }
}
