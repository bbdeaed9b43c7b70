/*
 * Declares a per-platform texture compressor that reports its formats and returns compressed
 * bytes.
 */
using UnityEngine;

namespace Renranix.TextureCompressor
{
    public interface ITextureCompressor
    {
        TexCompressorInfo compressorInfo { get; }

        CompressedTexture GetCompressedTexture(Texture2D texture, bool normalMap = false);
    }
}
