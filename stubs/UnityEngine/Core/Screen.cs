// Stands in for UnityEngine.Screen: a screen of the size the host sets (SetResolution).
namespace UnityEngine
{
    /// <summary>
    /// SetResolution applies its size at once here, not at frame end as in Unity, and ignores
    /// fullscreen.
    /// </summary>
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static float dpi { get; private set; } = 96f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
