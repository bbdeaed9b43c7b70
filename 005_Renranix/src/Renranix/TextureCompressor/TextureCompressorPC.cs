/*
 * Compresses textures for desktop with Unity's own DXT compression. Pixels are copied into an
 * uncompressed texture, which is compressed in place, and its raw bytes with the mip chain are
 * returned. Normal maps are first converted by MaterialUtility and always get the alpha format.
 */
using Renranix.MaterialUtility;
using UnityEngine;
using Utils;

namespace Renranix.TextureCompressor
{
    public class TextureCompressorPC : TextureCompressor
    {
        public override TexCompressorInfo compressorInfo
        {
            get
            {
                return new TexCompressorInfo(Platform.Standalone, TextureFormat.DXT1, TextureFormat.DXT5);
            }
        }

        public override CompressedTexture GetCompressedTexture(Texture2D texture, bool normalMap = false)
        {
            CompressedTexture result = new CompressedTexture();

            result.Width = texture.width;
            result.Height = texture.height;

            // A normal map counts as having alpha, so it is stored as DXT5 even when every pixel
            // is opaque.
            bool texHasAlpha = normalMap || TextureCompressorUtils.TextureHasAlpha(texture);

            result.Format = texHasAlpha ? compressorInfo.AlphaFormat : compressorInfo.DiffuseFormat;

            if (normalMap)
            {
                var normalTexture = MaterialUtility.MaterialUtility.ConvertToNormalTexture(texture, false);
                result.RawBytes = GetRawBytes(normalTexture, texHasAlpha);
                Object.DestroyImmediate(normalTexture);
            }
            else
                result.RawBytes = GetRawBytes(texture, texHasAlpha);
            
            return result;
        }

        protected override byte[] GetRawBytes(Texture2D texture, bool hasAlpha)
        {
            // Compress turns RGB24 into DXT1 and RGBA32 into DXT5, matching the formats reported
            // by compressorInfo.
            var noCompressResult = new Texture2D(texture.width, texture.height, hasAlpha ? TextureFormat.RGBA32 : TextureFormat.RGB24, true);

            noCompressResult.SetPixels(texture.GetPixels());
            noCompressResult.Apply();

            // The true argument requests high-quality compression.
            noCompressResult.Compress(true);

            var rawBytes = noCompressResult.GetRawTextureData();
            Object.DestroyImmediate(noCompressResult);
            return rawBytes;
        }
    }
}
