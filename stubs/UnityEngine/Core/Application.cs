// Stands in for UnityEngine.Application: a standalone player on this machine (no browser, no store).
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        English = 10,
        Unknown = 42
    }

    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        /// <summary>Where a player kept by the tests saves (see Reset): a folder of this process, deleted at exit.</summary>
        private static readonly string testRoot = Path.Combine(Path.GetTempPath(), "UnityPlayer-" + Environment.ProcessId);

        /// <summary>The saves, as a Linux player keeps them: one folder per product (the program's name) under the user's config folder.</summary>
        private static string persistentRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", Assembly.GetEntryAssembly().GetName().Name);

        static Application()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => DeleteFolders();
        }

        /// <summary>The setter is stand-in only: the host or a test says which device the player is.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>Stand-in only: the last URL given to OpenURL.</summary>
        public static string lastOpenedURL { get; private set; }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        /// <summary>The setter is stand-in only: the store that installed the player (none unless the host or a test says).</summary>
        public static string installerName { get; set; } = string.Empty;

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        /// <summary>The player's data folder beside the program; the build puts the SDK's CommandLineTools there.</summary>
        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(persistentRoot);
                return persistentRoot;
            }
        }

        internal static void DeleteFolders()
        {
            if (Directory.Exists(testRoot)) Directory.Delete(testRoot, true);
        }

        /// <summary>No browser: the URL is printed and kept in lastOpenedURL.</summary>
        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Console.Out.WriteLine("OpenURL: " + url);
        }

        /// <summary>Answers at once with an id made from this machine's id.</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            string id = SystemInfo.deviceUniqueIdentifier;
            delegateMethod(new Guid(Convert.FromHexString(id.Substring(0, 32))).ToString(), true, string.Empty);
            return true;
        }

        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxPlayer;
            installerName = string.Empty;
            lastOpenedURL = null;
            persistentRoot = testRoot;
            DeleteFolders();
        }
    }
}
