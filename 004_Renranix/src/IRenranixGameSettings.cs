using System.Collections.Generic;

namespace Renranix
{
    /// <summary>
    /// The game's settings for the SDK.
    /// </summary>
    public interface IRenranixGameSettings
    {
        string GameUID { get; set; }

        float GameScale { get; set; }

        string GameVersion { get; set; }

        IEnumerable<SyncedAdSpotInfo> SyncedAdSpots { get; set; }

        bool UseSmartTab { get; set; }

        bool EnabledOnStart { get; set; }

        bool InterruptLoadingOnSeen { get; set; }
    }
}
