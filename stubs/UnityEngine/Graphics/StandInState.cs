// Stand-in only (not a Unity API): resets the static state of the graphics, UI, resources and
// analytics stand-ins, for PlayerHost.Reset between tests.
namespace UnityEngine
{
    internal static class GfxStandInState
    {
        internal static void Reset()
        {
            Camera.onPreRender = null;
            RenderTexture.active = null;
            RenderSettings.skybox = null;
            RenderSettings.sun = null;
            EventSystems.EventSystem.ResetAll();
            Resources.Reset();
            Analytics.Analytics.sentEvents.Clear();
        }
    }
}
