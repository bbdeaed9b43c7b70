using Renranix.Logging;
using Utils.Logging;
using UnityEngine;

using Utils;

namespace Renranix
{
    public static class RenranixSDK
    {
        static RenranixSDK()
        {
            // Play mode keeps Runtime and Internal tags at Warning level and above, edit mode
            // keeps Runtime at Log level.
            LoggingSettingsPlayMode.ResetTagFilter(new[] { LogTag.Runtime, LogTag.Internal });
            LoggingSettingsPlayMode.FilterLogType = LogType.Warning;

            LoggingSettingsEditMode.ResetTagFilter(new[] { LogTag.Runtime });
            LoggingSettingsEditMode.FilterLogType = LogType.Log;

            // These calls reset both tag filters again to Runtime only, so Internal is dropped
            // from play mode while the log levels stay.
            LoggingSettingsPlayMode.ResetTagFilter(new[] { LogTag.Runtime });
            LoggingSettingsEditMode.ResetTagFilter(new[] { LogTag.Runtime });
        }

        // This dummy method ensures module constructor is called at the beginning of the game.
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void Dummy()
        {
        }

        /// <summary>
        /// Each property reads through RenranixManager.Instance, so it reflects whatever that
        /// instance holds at call time.
        /// </summary>
        public static IAssetPool AssetPool => RenranixManager.Instance.AssetPool;

        public static IRenranixGameSettings RenranixGameSettings => RenranixManager.Instance.Settings;

        public static ILoggingSettings LoggingSettingsPlayMode => LoggerFactory.PlayModeSettings;

        public static ILoggingSettings LoggingSettingsEditMode => LoggerFactory.EditModeSettings;
        
        public static SmartTab SmartTab => RenranixManager.Instance.SmartTab;
        
    }
}
