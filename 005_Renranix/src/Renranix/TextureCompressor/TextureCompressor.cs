/*
 * Abstract base for compressors that also expose a step producing raw bytes for a texture under an
 * explicit alpha choice.
 */
using UnityEngine;

namespace Renranix.TextureCompressor
{
    public abstract class TextureCompressor : ITextureCompressor
    {
        public abstract TexCompressorInfo compressorInfo { get; }

        public abstract CompressedTexture GetCompressedTexture(Texture2D texture, bool normalMap = false);

        protected abstract byte[] GetRawBytes(Texture2D texture, bool hasAlpha);
    }
}
