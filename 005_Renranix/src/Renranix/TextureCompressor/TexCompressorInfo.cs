/*
 * Pairs a platform with its opaque and alpha TextureFormats, and carries one compressor's output:
 * its format, size and raw bytes.
 */
using Utils;
using UnityEngine;

namespace Renranix.TextureCompressor
{
    public class TexCompressorInfo
    {
        public Platform Platform;
        public TextureFormat DiffuseFormat;
        public TextureFormat AlphaFormat;

        public TexCompressorInfo(Platform platform, TextureFormat diffuseFormat, TextureFormat alphaFormat)
        {
            Platform = platform;
            DiffuseFormat = diffuseFormat;
            AlphaFormat = alphaFormat;
        }
    }

    public class CompressedTexture
    {
        /// <summary>
        /// Width and Height are the source texture's, read before any conversion.
        /// </summary>
        public TextureFormat Format;
        public int Width;
        public int Height;
        public byte[] RawBytes;
    }
}
