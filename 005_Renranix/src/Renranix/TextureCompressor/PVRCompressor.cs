/*
 * Compresses textures for mobile targets by running the external PVRTexToolCLI. The texture is
 * written as a temporary PNG and converted by the tool into a temporary .pvr file. The file's
 * header and metadata are then stripped, leaving raw texture bytes. Subclasses supply tool
 * arguments for opaque and alpha textures, and compressorInfo maps the same choice to a
 * TextureFormat. Both temporary files are deleted in finally blocks, and the whole run blocks
 * until the tool exits.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using Renranix.Logging;
using UnityEngine;
using ILogger = UnityEngine.ILogger;

namespace Renranix.TextureCompressor
{
    public abstract class PVRCompressor : TextureCompressor
    {
        private static ILogger logger = LoggerFactory.Get();

        protected abstract string DiffuseCmdLine { get; }

        protected abstract string AlphaCmdLine { get; }

        /// <summary>
        /// Uses the macOS binary name on the OSX editor or player and the .exe name on other
        /// platforms, under the configured tools directory.
        /// </summary>
        private static string pathToTexTool {
			get{
				string commandLinePath = RenranixLibConfig.CommandLineToolsDir;
				return (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
					? commandLinePath+"/PVRTexToolCLI"
						: commandLinePath+"/PVRTexToolCLI.exe";
			}
		}

        public override CompressedTexture GetCompressedTexture(Texture2D texture, bool normalMap = false)
        {
            CompressedTexture result = new CompressedTexture();

            result.Width = texture.width;
            result.Height = texture.height;

            // Normal maps always take the opaque path here, even if some of their pixels have
            // alpha.
            bool texHasAlpha = !normalMap && TextureCompressorUtils.TextureHasAlpha(texture);

            // The same flag picks both the format and the command line, so the reported format
            // matches the tool arguments.
            result.Format = texHasAlpha ? compressorInfo.AlphaFormat : compressorInfo.DiffuseFormat;

            result.RawBytes = RunPvrConversion(texture, (texHasAlpha ? AlphaCmdLine : DiffuseCmdLine));

            return result;
        }

        /// <summary>
        /// Runs the same temporary-file conversion, with the arguments chosen by the caller's
        /// hasAlpha.
        /// </summary>
        protected override byte[] GetRawBytes(Texture2D texture, bool hasAlpha)
        {
            return RunPvrConversion(texture, (hasAlpha ? AlphaCmdLine : DiffuseCmdLine));
        }

        /// <summary>
        /// The output file sits next to the input with the suffix "_tmp.pvr" and is deleted even if
        /// reading it fails. If the tool fails, StartToolProcess throws and no bytes are returned.
        /// </summary>
        private static byte[] RunPvrConversion(string iFilePath, string commandArgs, bool removeFileHeader = true)
        {
            string oFilePath = GenerateTmpPath(iFilePath);

            StringBuilder toolArgs = new StringBuilder();
            // Paths are quoted so that directories containing spaces pass as single arguments; the
            // subclass arguments are appended unchanged.
            toolArgs.AppendFormat(" -i \"{0}\" -o \"{1}\" {2}", iFilePath, oFilePath, commandArgs);

            byte[] conversionResult = null;

            try
            {
                StartToolProcess(toolArgs.ToString());
                conversionResult = File.ReadAllBytes(oFilePath);
            }
            finally
            {
                if (File.Exists(oFilePath)) File.Delete(oFilePath);
            }
            // Strips the PVR version 3 header: 52 fixed bytes, with the metadata length stored as
            // a 32-bit integer at offset 48. For example, metadata 0 and a 1,076-byte file give
            // data from byte 52 and 1,024 bytes returned.
            if (removeFileHeader)
            {
                int originalHeaderSize = 52;
                int metadataSize = System.BitConverter.ToInt32(conversionResult, 48);

                int dataFrom = originalHeaderSize + metadataSize;

                byte[] noHeaderBytes = new byte[conversionResult.Length - dataFrom];

                System.Buffer.BlockCopy(conversionResult, dataFrom, noHeaderBytes, 0, conversionResult.Length - dataFrom);
                return noHeaderBytes;
            }
            else
            {
                return conversionResult;
            }
        }

        private static byte[] RunPvrConversion(Texture2D texture, string commandArgs, bool removeFileHeader = true)
        {
            // The PNG gets a random name under Application.dataPath; the tool writes its output
            // beside it with the _tmp.pvr suffix.
            string tmpTexPath = GenerateTmpPath();

            Texture2D noCompressResult = texture;

            if ((texture.format != TextureFormat.ARGB32 || texture.format != TextureFormat.RGBA32 || texture.format != TextureFormat.RGB24))
            {
                // The copy is an uncompressed RGBA32 texture with mipmaps, filled from the
                // source's top-level pixels, which EncodeToPNG can encode.
                noCompressResult = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, true);
                noCompressResult.SetPixels(texture.GetPixels());
                noCompressResult.Apply();
            }

            File.WriteAllBytes(tmpTexPath, noCompressResult.EncodeToPNG());
            // Only the temporary copy is destroyed, never the caller's texture.
            if (noCompressResult != texture) Object.DestroyImmediate(noCompressResult);

            byte[] result = null;

            try
            {
                // The PNG is deleted whether the conversion returns or throws.
                result = RunPvrConversion(tmpTexPath, commandArgs, removeFileHeader);
            }
            finally
            {
                if (File.Exists(tmpTexPath)) File.Delete(tmpTexPath);
            }

            return result;
        }

        private static string GenerateTmpPath(string filePath)
        {
            // For example, /tmp/abc.png becomes /tmp/abc_tmp.pvr.
            string tmpFilename = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            tmpFilename += "_tmp.pvr";
            return tmpFilename;
        }

        private static string GenerateTmpPath()
        {
            return Application.dataPath + Path.DirectorySeparatorChar + Path.ChangeExtension(Path.GetRandomFileName(), "png");
        }

        /// <summary>
        /// The tool's output and error streams are read while it runs, so a talkative tool never
        /// blocks on a full pipe. A non-zero exit code throws with the text the tool wrote.
        /// </summary>
        private static void StartToolProcess(string commandLine)
        {
            using (Process proc = new Process())
            {
                ProcessStartInfo toolConfig = new ProcessStartInfo(Application.dataPath + "/" + pathToTexTool);
                // UseShellExecute must be false for the stream redirection below to work.
                toolConfig.UseShellExecute = false;
                toolConfig.RedirectStandardOutput = true;
                toolConfig.RedirectStandardError = true;
                toolConfig.CreateNoWindow = true;
                toolConfig.Arguments = commandLine;
                proc.StartInfo = toolConfig;

                StringBuilder output = new StringBuilder();
                proc.Start();
                var errorText = proc.StandardError.ReadToEndAsync();
                output.Append(proc.StandardOutput.ReadToEnd());
                proc.WaitForExit();
                // The stderr read is awaited only after exit, and its text is appended after
                // stdout in any error message.
                output.Append(errorText.Result);

                bool resultOk = (proc.ExitCode == 0);
                if (!resultOk)
                {
                    throw new System.InvalidOperationException(string.Format("PVRTexToolCLI exited with code {0}: {1}", proc.ExitCode, output));
                }
            }
        }
    }
}
