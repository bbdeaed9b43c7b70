/*
 * Configures the PVRTexTool compressor for iOS: 4-bit-per-pixel PVRTC, RGB for opaque and RGBA for
 * alpha, both flipped vertically with mipmaps. These are reported as PVRTC_RGB4 and PVRTC_RGBA4,
 * which must name the same encodings as the tool arguments.
 */
using UnityEngine;
using Utils;

namespace Renranix.TextureCompressor
{
    public class TextureCompressorIOS : PVRCompressor
    {
        public override TexCompressorInfo compressorInfo
        {
            get
            {
                return new TexCompressorInfo(Platform.Ios, TextureFormat.PVRTC_RGB4, TextureFormat.PVRTC_RGBA4);
            }
        }

        protected override string DiffuseCmdLine
        {
            get
            {
                return "-flip y -f PVRTC1_4_RGB -q pvrtcnormal -m";
            }
        }

        protected override string AlphaCmdLine
        {
            get
            {
                return "-flip y -f PVRTC1_4 -q pvrtcnormal -m";
            }
        }
    }
}
