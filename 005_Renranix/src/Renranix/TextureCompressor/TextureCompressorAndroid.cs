/*
 * Configures the PVRTexTool compressor for Android: ETC1 for opaque textures and ETC2 RGBA for
 * alpha, both flipped vertically with mipmaps. These are reported as ETC_RGB4 and ETC2_RGBA8,
 * which must name the same encodings as the tool arguments.
 */
using UnityEngine;
using Utils;

namespace Renranix.TextureCompressor
{
    public class TextureCompressorAndroid : PVRCompressor
    {
        public override TexCompressorInfo compressorInfo
        {
            get
            {
                return new TexCompressorInfo(Platform.Android, TextureFormat.ETC_RGB4, TextureFormat.ETC2_RGBA8);
            }
        }

        protected override string DiffuseCmdLine
        {
            get
            {
                return "-flip y -f ETC1 -q etcfastperceptual -m";
            }
        }

        protected override string AlphaCmdLine
        {
            get
            {
                return "-flip y -f ETC2_RGBA -q etcfastperceptual -m";
            }
        }
    }
}
