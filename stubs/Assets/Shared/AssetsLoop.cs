// Stands in for the hidden objects that the third-party assets put on the player loop (DOTween's tween
// manager, Master Audio's fader): one hidden object whose Update advances the stand-ins of those assets.
// When the player is reset (PlayerHost.Reset destroys every object), its OnDestroy resets the stand-ins'
// static state too, so each test starts with none of it.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class AssetsLoop : MonoBehaviour
{
    private static AssetsLoop instance;
    private static readonly List<Action> resets = new List<Action>();

    /// <summary>Runs once per frame with the frame's game time.</summary>
    internal static event Action<float> Tick;

    /// <summary>Makes sure the hidden object is on the player loop and that reset runs when it goes.</summary>
    internal static void Keep(Action reset)
    {
        if (!resets.Contains(reset))
        {
            resets.Add(reset);
        }
        if (instance != null)
        {
            return;
        }
        GameObject go = new GameObject("[Assets]");
        go.hideFlags = HideFlags.HideAndDontSave;
        DontDestroyOnLoad(go);
        instance = go.AddComponent<AssetsLoop>();
    }

    private void Update()
    {
        if (Tick != null)
        {
            Tick(Time.deltaTime);
        }
    }

    private void OnDestroy()
    {
        instance = null;
        foreach (Action reset in resets.ToArray())
        {
            reset();
        }
    }
}
