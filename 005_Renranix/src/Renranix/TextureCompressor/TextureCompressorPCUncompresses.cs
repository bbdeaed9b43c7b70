/*
 * Stores textures without compression: pixels are copied into an RGB24 or RGBA32 texture with
 * mipmaps, and its raw bytes, mip chain included, are returned.
 */
using Utils;
using UnityEngine;

namespace Renranix.TextureCompressor
{
    class TextureCompressorPCUncompresses : ITextureCompressor
    {
        public TexCompressorInfo compressorInfo
        {
            get
            {
                return new TexCompressorInfo(Platform.Standalone, TextureFormat.RGB24, TextureFormat.RGBA32);
            }
        }

        public CompressedTexture GetCompressedTexture(Texture2D texture, bool normalMap = false)
        {
            CompressedTexture result = new CompressedTexture();

            result.Width = texture.width;
            result.Height = texture.height;

            // Alpha is decided from the pixel data alone; any pixel with alpha under 1 selects
            // RGBA32.
            bool texHasAlpha = TextureCompressorUtils.TextureHasAlpha(texture);

            result.Format = texHasAlpha ? compressorInfo.AlphaFormat : compressorInfo.DiffuseFormat;
            
            Texture2D noCompressResult = new Texture2D(result.Width, result.Height, result.Format, true);

            Color32[] texPixels = texture.GetPixels32();
            // An RGB24 target drops alpha from the 32-bit pixels, and Apply rebuilds the mip
            // levels.
            noCompressResult.SetPixels32(texPixels);
            noCompressResult.Apply();

            result.RawBytes = noCompressResult.GetRawTextureData();
            Object.DestroyImmediate(noCompressResult);
            
            return result;
        }
    }
}
