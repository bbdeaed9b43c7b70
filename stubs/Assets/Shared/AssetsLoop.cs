// Stands in for the hidden objects that the third-party assets put on the player loop (DOTween's tween
// manager, Master Audio's fader): one hidden object whose Update advances the stand-ins of those assets.
using System;
using UnityEngine;

internal sealed class AssetsLoop : MonoBehaviour
{
    private static AssetsLoop instance;

    /// <summary>Runs once per frame with the frame's game time.</summary>
    internal static event Action<float> Tick;

    /// <summary>
    /// Runs when the hidden object is found destroyed (the player was reset): the stand-ins drop what they
    /// were running in the old scene.
    /// </summary>
    internal static event Action Restarted;

    private static bool created;

    internal static void Ensure()
    {
        if (instance != null)
        {
            return;
        }
        if (created && Restarted != null)
        {
            Restarted();
        }
        GameObject go = new GameObject("[Assets]");
        go.hideFlags = HideFlags.HideAndDontSave;
        DontDestroyOnLoad(go);
        instance = go.AddComponent<AssetsLoop>();
        created = true;
    }

    private void Update()
    {
        if (Tick != null)
        {
            Tick(Time.deltaTime);
        }
    }
}
