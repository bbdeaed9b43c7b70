/*
 * Checks the platform texture compressors: which TextureFormat each platform picks for opaque,
 * alpha and normal-map input, and that the Android path returns the pixel rows without a file
 * header. A third test checks that a conversion tool writing heavily to stderr still completes.
 * That test writes a wrapper script into a temporary directory and points RenranixLibConfig's
 * commandLineToolsDir at it through the nested ToolsDir subclass. The finally block restores the
 * setting and deletes the directory.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Renranix;
using Renranix.SmartObject;
using Renranix.TextureCompressor;
using UnityEngine;
using Utils;
using Xunit;

namespace Tests.SmartObject
{
    [Collection("Player")]
    public class TextureCompressorTests
    {
        /// <summary>
        /// Expected formats: a translucent pixel raises Standalone from DXT1 to DXT5 and Android
        /// and iOS to their RGBA formats. The normal-map flag also gives DXT5 on Standalone and
        /// leaves Uploader at RGB24. On Android it wins over alpha and gives ETC_RGB4.
        /// </summary>
        [Theory]
        [InlineData(Platform.Standalone, false, false, TextureFormat.DXT1)]
        [InlineData(Platform.Standalone, true, false, TextureFormat.DXT5)]
        [InlineData(Platform.Standalone, false, true, TextureFormat.DXT5)]
        [InlineData(Platform.Uploader, false, false, TextureFormat.RGB24)]
        [InlineData(Platform.Uploader, true, false, TextureFormat.RGBA32)]
        [InlineData(Platform.Uploader, false, true, TextureFormat.RGB24)]
        [InlineData(Platform.Android, false, false, TextureFormat.ETC_RGB4)]
        [InlineData(Platform.Android, true, false, TextureFormat.ETC2_RGBA8)]
        [InlineData(Platform.Android, true, true, TextureFormat.ETC_RGB4)]
        [InlineData(Platform.Ios, false, false, TextureFormat.PVRTC_RGB4)]
        [InlineData(Platform.Ios, true, false, TextureFormat.PVRTC_RGBA4)]
        public void FormatFollowsAlphaAndNormalMapFlag(Platform platform, bool alpha, bool normalMap, TextureFormat format)
        {
            var texture = new Texture2D(4, 2, TextureFormat.RGBA32, false);
            var pixels = new Color[8];
            for (int i = 0; i < pixels.Length; i++)
            {
                // When alpha is requested, only pixel 5 gets alpha 0.5 and all others stay opaque,
                // so one translucent pixel must be enough to change the format.
                pixels[i] = new Color(0.5f, 0.5f, 1, alpha && i == 5 ? 0.5f : 1);
            }
            texture.SetPixels(pixels);
            texture.Apply();

            var compressor = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITextureCompressor>>().Get(platform);
            var compressed = compressor.GetCompressedTexture(texture, normalMap);

            Assert.Equal(format, compressed.Format);
            Assert.Equal(4, compressed.Width);
            Assert.Equal(2, compressed.Height);
            Assert.NotEmpty(compressed.RawBytes);
        }

        [Fact]
        public void PvrOutputLosesItsHeaderAndKeepsFlippedPixels()
        {
            // Four pixels with distinct byte values, so the order of rows and pixels can be read
            // straight from the output.
            var texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            texture.SetPixels32(new[] { new Color32(1, 2, 3, 255), new Color32(4, 5, 6, 255), new Color32(7, 8, 9, 255), new Color32(10, 11, 12, 255) });
            texture.Apply();

            var compressed = new TextureCompressorAndroid().GetCompressedTexture(texture);

            // The tool writes rows in the PNG's order with -flip y applied: Unity's bottom row first.
            Assert.Equal(new byte[] { 1, 2, 3, 255, 4, 5, 6, 255, 7, 8, 9, 255, 10, 11, 12, 255 }, compressed.RawBytes);
        }

        [Fact]
        public void ToolWritingMuchTextStillFinishes()
        {
            // A tool that writes 200 kB of progress text, more than a pipe holds, before it converts.
            string dir = Path.Combine(Path.GetTempPath(), "PVRTexToolCLI-" + Guid.NewGuid());
            // The wrapper takes the executable name the compressor runs. It writes 200000 dots to
            // stderr and then execs the real tool under Application.dataPath/CommandLineTools with
            // every argument passed on.
            string tool = Path.Combine(dir, "PVRTexToolCLI.exe");
            Directory.CreateDirectory(dir);
            File.WriteAllText(tool, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' . >&2\nexec \"" + Application.dataPath + "/CommandLineTools/PVRTexToolCLI\" \"$@\"\n");
            // Without the execute bit the script could not be started as a process.
            File.SetUnixFileMode(tool, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // The setting is given relative to Application.dataPath, the same form as the
            // CommandLineTools value restored in finally.
            ToolsDir.Set(Path.GetRelativePath(Application.dataPath, dir));
            try
            {
                // Runs on a pool thread with a 20 s wait, so a compressor stuck on a full stderr
                // pipe fails the assertion instead of hanging the run.
                var compressing = Task.Run(() => new TextureCompressorAndroid().GetCompressedTexture(new Texture2D(2, 2)));

                Assert.True(compressing.Wait(TimeSpan.FromSeconds(20)));
                // A 2x2 texture at four bytes per pixel gives 16 raw bytes, the same size as in
                // the Android test above.
                Assert.Equal(16, compressing.Result.RawBytes.Length);
            }
            finally
            {
                ToolsDir.Set("CommandLineTools");
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Gives the tests write access to RenranixLibConfig's static commandLineToolsDir.
        /// </summary>
        private class ToolsDir : RenranixLibConfig
        {
            public static void Set(string dir)
            {
                commandLineToolsDir = dir;
            }
        }
    }
}
