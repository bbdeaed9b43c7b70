using System;
using System.IO;
using UnityEngine;

namespace Tests.SmartObject
{
    /// <summary>
    /// Puts the texture tool where PVRCompressor runs it: a script that starts the PVRTexToolCLI
    /// stand-in built beside the tests.
    /// </summary>
    internal static class PvrTool
    {
        public static void Install()
        {
            string dir = Path.Combine(Application.dataPath, "CommandLineTools");
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(AppContext.BaseDirectory, "PVRTexToolCLI.dll");
            foreach (var name in new[] { "PVRTexToolCLI", "PVRTexToolCLI.exe" })
            {
                string path = Path.Combine(dir, name);
                File.WriteAllText(path, "#!/bin/sh\nexec dotnet \"" + dll + "\" \"$@\"\n");
                File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            }
        }
    }
}
