// Stand-in for the PVRTexToolCLI texture tool that 005's PVRCompressor runs: reads the -i PNG and
// writes the -o .pvr file as a PVR v3 header (no metadata) followed by the pixels uncompressed,
// RGBA 8 bits a channel, rows flipped with "-flip y". Other options (-f, -q, -m) are accepted and
// not applied.
using System;
using System.IO;
using StbImageSharp;

namespace PVRTexToolCLI
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string input = null;
            string output = null;
            bool flipY = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-i" && i + 1 < args.Length) input = args[++i];
                else if (args[i] == "-o" && i + 1 < args.Length) output = args[++i];
                else if (args[i] == "-flip" && i + 1 < args.Length) flipY = args[++i] == "y";
            }
            if (input == null || output == null)
            {
                Console.Error.WriteLine("usage: PVRTexToolCLI -i <input.png> -o <output.pvr> [-flip y] [-f format] [-q quality] [-m]");
                return 1;
            }

            var image = ImageResult.FromMemory(File.ReadAllBytes(input), ColorComponents.RedGreenBlueAlpha);
            int rowSize = image.Width * 4;

            using (var writer = new BinaryWriter(File.Create(output)))
            {
                writer.Write(0x03525650u);                          // version "PVR\x03"
                writer.Write(0u);                                   // flags
                writer.Write(new byte[] { (byte)'r', (byte)'g', (byte)'b', (byte)'a', 8, 8, 8, 8 }); // pixel format
                writer.Write(0u);                                   // colour space: linear
                writer.Write(0u);                                   // channel type: unsigned byte, normalised
                writer.Write((uint)image.Height);
                writer.Write((uint)image.Width);
                writer.Write(1u);                                   // depth
                writer.Write(1u);                                   // surfaces
                writer.Write(1u);                                   // faces
                writer.Write(1u);                                   // mip levels
                writer.Write(0u);                                   // metadata size
                for (int y = 0; y < image.Height; y++)
                {
                    int row = flipY ? image.Height - 1 - y : y;
                    writer.Write(image.Data, row * rowSize, rowSize);
                }
            }
            return 0;
        }
    }
}
