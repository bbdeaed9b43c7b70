/*
 * Maps Application.platform to a mobile flag and a lowercase OS name.
 */
using UnityEngine;

namespace Renranix
{
    internal static class PlatformInfo
    {
        public static bool IsMobilePlatform()
        {
            // Only built players count as mobile; the editor reports a desktop platform even with
            // a mobile build target.
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// The operating system's short name, as the statistics name it.
        /// </summary>
        public static string OsShortName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "android";
                case RuntimePlatform.IPhonePlayer:
                    return "ios";
                case RuntimePlatform.WindowsPlayer:
                // The editor and the player of the same system share one name.
                case RuntimePlatform.WindowsEditor:
                    return "windows";
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                    return "osx";
                case RuntimePlatform.LinuxPlayer:
                case RuntimePlatform.LinuxEditor:
                    return "linux";
                default:
                    // Other platforms fall back to the lowercased enum name, e.g. WebGLPlayer
                    // gives "webglplayer".
                    return Application.platform.ToString().ToLowerInvariant();
            }
        }
    }
}
