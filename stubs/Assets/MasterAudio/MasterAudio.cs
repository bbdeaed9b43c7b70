// Stands in for Master Audio (Dark Tonic): plays no sound; prints what it would play or change. Buses keep
// the volume the game sets, and a bus fade reaches its volume when its time has passed on the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        private static readonly Dictionary<string, GroupBus> buses = new Dictionary<string, GroupBus>();
        private static bool hooked;
        private static readonly Action reset = buses.Clear;

        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            // Only logs: pitch and delaySoundTime are ignored and nothing is heard, where Master
            // Audio plays a variation of the group after the delay.
            Debug.Log("Master Audio: play " + sType + (variationName != null ? " (" + variationName + ")" : string.Empty) + " at volume " + volumePercentage);
        }

        public static void StopBus(string busName)
        {
            GrabBusByName(busName);
            Debug.Log("Master Audio: stop bus " + busName);
        }

        public static void PauseBus(string busName)
        {
            GrabBusByName(busName);
            Debug.Log("Master Audio: pause bus " + busName);
        }

        public static void UnpauseBus(string busName)
        {
            GrabBusByName(busName);
            Debug.Log("Master Audio: unpause bus " + busName);
        }

        public static void SetBusVolumeByName(string busName, float newVolume)
        {
            GroupBus bus = GrabBusByName(busName);
            bus.fade = null;
            bus.volume = newVolume;
            Debug.Log("Master Audio: bus " + busName + " volume " + newVolume);
        }

        public static void FadeBusToVolume(string busName, float newVolume, float fadeTime, Action completionCallback = null)
        {
            Hook();
            GroupBus bus = GrabBusByName(busName);
            Debug.Log("Master Audio: fade bus " + busName + " to volume " + newVolume + " over " + fadeTime + " s");
            float start = bus.volume;
            float elapsed = 0;
            bus.fade = deltaTime =>
            {
                elapsed += deltaTime;
                if (elapsed < fadeTime)
                {
                    bus.volume = start + (newVolume - start) * elapsed / fadeTime;
                    return;
                }
                bus.volume = newVolume;
                bus.fade = null;
                if (completionCallback != null)
                {
                    completionCallback();
                }
            };
        }

        /// <summary>The bus of that name (a bus comes into being when the game first names it).</summary>
        public static GroupBus GrabBusByName(string busName)
        {
            GroupBus bus;
            // Any name gives a bus here, where Master Audio's GrabBusByName returns null for a bus
            // that is not set up in the scene.
            AssetsLoop.Keep(reset);
            if (!buses.TryGetValue(busName, out bus))
            {
                bus = new GroupBus { busName = busName };
                buses.Add(busName, bus);
            }
            return bus;
        }

        private static void Hook()
        {
            if (hooked)
            {
                return;
            }
            hooked = true;
            AssetsLoop.Tick += deltaTime =>
            {
                foreach (GroupBus bus in new List<GroupBus>(buses.Values))
                {
                    if (bus.fade != null)
                    {
                        bus.fade(deltaTime);
                    }
                }
            };
        }
    }

    public class GroupBus
    {
        public string busName;
        public float volume = 1f;
        internal Action<float> fade;
    }
}
