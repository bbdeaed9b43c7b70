// Stand-in only (not a Unity API): the host's entry into the player. Start loads the game's
// assemblies beside the program, as Unity does, and runs their [RuntimeInitializeOnLoadMethod]
// methods; Step runs one frame; Run steps frames for a while; Reset empties the player for tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerHost
    {
        private static bool started;

        /// <summary>The parts' assemblies: Utils, Renranix*, Assembly-CSharp.</summary>
        private static bool IsPart(string name)
        {
            return name == "Utils" || name.StartsWith("Renranix") || name == "Assembly-CSharp";
        }

        public static void Start()
        {
            if (started) return;
            started = true;
            foreach (string path in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                AssemblyName name = AssemblyName.GetAssemblyName(path);
                if (IsPart(name.Name)) Assembly.Load(name);
            }
            List<MethodInfo> methods = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => IsPart(a.GetName().Name))
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null)
                .ToList();
            foreach (RuntimeInitializeLoadType loadType in new[] { RuntimeInitializeLoadType.BeforeSceneLoad, RuntimeInitializeLoadType.AfterSceneLoad })
            {
                foreach (MethodInfo method in methods.Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>().loadType == loadType))
                {
                    method.Invoke(null, null);
                }
            }
        }

        /// <summary>One frame: Start, 2D physics, Update, coroutines, Invoke timers, LateUpdate, OnGUI, end-of-frame coroutines, Destroy.</summary>
        public static void Step(float deltaTime)
        {
            PlayerLoop.Step(deltaTime);
        }

        /// <summary>Steps frames of frameLength until seconds have passed.</summary>
        public static void Run(float seconds, float frameLength = 1f / 30)
        {
            int frames = (int)Math.Ceiling(seconds / frameLength - 1e-4);
            for (int i = 0; i < frames; i++) Step(frameLength);
        }

        /// <summary>For tests: destroys every object and resets the clock, the logger, the platform, the screen, the data folders and the graphics/UI stand-ins.</summary>
        public static void Reset()
        {
            PlayerLoop.Reset();
            Time.Reset();
            Debug.Reset();
            Application.Reset();
            Screen.Reset();
            Handheld.Reset();
            GfxStandInState.Reset();
            started = false;
        }
    }
}
