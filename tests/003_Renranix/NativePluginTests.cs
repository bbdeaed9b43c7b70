/*
 * Exercises the Android deep-linking and device-id services and the video player's overlay panels.
 * The plugin tests reset and start the player host, set the platform to Android, and then resolve
 * services through ServiceLocator.Instance. The video tests build a player whose four overlay
 * panels are created as children in Awake. They read each panel's activeSelf to check which ones
 * show after Init, Unpause, Pause and Play.
 */
using Renranix;
using Renranix.Common.NativePlugins;
using UnityEngine;
using Xunit;

namespace Tests.Native
{
    [Collection("Player")]
    public class NativePluginTests
    {
        public NativePluginTests()
        {
            PlayerHost.Reset();
            PlayerHost.Start();
            Application.platform = RuntimePlatform.Android;
        }

        [Fact]
        public void RunAppWithoutCompanionAppOpensStorePage()
        {
            var deepLinking = ServiceLocator.Instance.GetService<IDeepLinking>();
            var info = deepLinking.GetCompanionAppInfo();
            // No app handles the companion app's URL scheme, so RunApp falls back to opening its
            // store page, and lastOpenedURL records that page.
            Assert.False(deepLinking.IsUrlSchemeSupported(info));
            deepLinking.RunApp(info, "spot/1");
            Assert.Equal("market://details?id=com.renranix.android", Application.lastOpenedURL);
        }

        [Fact]
        public void DeviceUidProviderCallsBackWithId()
        {
            string id = null;
            // The id is checked right after the call returns true, so the callback must already
            // have run by the time RequestAdvertisingIdentifierAsync returned.
            Assert.True(ServiceLocator.Instance.GetService<IDeviceUIDProvider>().RequestAdvertisingIdentifierAsync((advertisingId, tracking, error) => id = advertisingId));
            Assert.False(string.IsNullOrEmpty(id));
        }
    }

    /// <summary>
    /// Supplies the four overlay objects through the inherited fields; Panel finds each one again
    /// by its child name.
    /// </summary>
    public class VideoPlayer : SmartTabVideoPlayerImplementation
    {
        public GameObject Panel(string name)
        {
            return transform.Find(name).gameObject;
        }

        private void Awake()
        {
            // The child names must match the ones Panel and the tests' Shown look up.
            foreach (string name in new[] { "Play", "Loading", "Black", "Error" }) new GameObject(name).transform.SetParent(transform);
            playButton = Panel("Play");
            loadingImage = Panel("Loading");
            blackScreen = Panel("Black");
            errorMessage = Panel("Error");
        }
    }

    [Collection("Player")]
    public class VideoPlayerTests
    {
        private readonly VideoPlayer player;

        public VideoPlayerTests()
        {
            PlayerHost.Reset();
            player = new GameObject("Video").AddComponent<VideoPlayer>();
        }

        private string Shown()
        {
            // Builds a space-separated list of the active panels in a fixed order; for example,
            // Play and Black active gives "Play Black".
            string shown = "";
            foreach (string name in new[] { "Play", "Loading", "Black", "Error" })
            {
                if (player.Panel(name).activeSelf) shown += name + " ";
            }
            return shown.Trim();
        }

        [Fact]
        public void OverlaysFollowPlayerState()
        {
            player.Init();
            Assert.Equal("Play Black", Shown());
            player.Unpause();
            // Unpausing hides the Play overlay and leaves only the black screen.
            Assert.Equal("Black", Shown());
            player.Pause();
            Assert.Equal("Play Black", Shown());
        }

        [Fact]
        public void PlayHandsUrlToHandheldThenStops()
        {
            player.Init();
            player.Play("http://127.0.0.1/video.mp4");
            // Play passes the URL to Handheld unchanged, and afterwards the overlays are back in
            // the paused state, with Play and Black showing.
            Assert.Equal("http://127.0.0.1/video.mp4", Handheld.lastMovieURL);
            Assert.Equal("Play Black", Shown());
        }
    }
}
