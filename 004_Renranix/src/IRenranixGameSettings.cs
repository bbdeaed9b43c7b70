/*
 * Only SyncedAdSpots and InterruptLoadingOnSeen have setters; the other settings are read-only to
 * callers.
 */
using System.Collections.Generic;

namespace Renranix
{
    /// <summary>
    /// The game's settings for the SDK.
    /// </summary>
    public interface IRenranixGameSettings
    {
        string GameUID { get; }

        float GameScale { get; }

        string GameVersion { get; }

        IEnumerable<SyncedAdSpotInfo> SyncedAdSpots { get; set; }

        bool UseSmartTab { get; }

        bool EnabledOnStart { get; }

        bool InterruptLoadingOnSeen { get; set; }
    }
}
