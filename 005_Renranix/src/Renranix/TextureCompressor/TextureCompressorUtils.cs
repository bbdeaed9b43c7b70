/*
 * Detects whether any full-size texture pixel is less than fully opaque.
 */
using UnityEngine;

namespace Renranix.TextureCompressor
{
    public static class TextureCompressorUtils
    {
        public static bool TextureHasAlpha(Texture2D texture)
        {
            Color[] texturePixels = texture.GetPixels();

            for (int i = 0; i < texture.width * texture.height; i++)
            {
                // One pixel with alpha 0.99 already returns true; a texture with no pixels returns
                // false.
                if (texturePixels[i].a < 1) return true;
            }

            return false;
        }
    }
}
