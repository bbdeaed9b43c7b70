// Stand-in for Unity's RenderTexture: no GPU; a pixel buffer that a camera clears to its background
// colour when it renders and that Graphics.Blit and Texture2D.ReadPixels copy from and to.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Default = 7,
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1,
        sRGB = 2,
    }

    public class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> temporaryPool = new List<RenderTexture>();
        private Color32[] pixels;
        private bool created;
        private bool temporaryInUse;

        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            texWidth = width;
            texHeight = height;
            this.depth = depth;
            this.format = format;
            name = "";
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format)
        {
        }

        public override int width
        {
            get { return texWidth; }
            set { texWidth = value; pixels = null; }
        }

        public override int height
        {
            get { return texHeight; }
            set { texHeight = value; pixels = null; }
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;

        public void Release()
        {
            created = false;
            pixels = null;
        }

        internal override Color32[] ReadAllPixels()
        {
            return Buffer();
        }

        internal void Clear(Color color)
        {
            Color32 c = color;
            Color32[] buffer = Buffer();
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = c;
            }
        }

        internal void WriteAllPixels(Color32[] source)
        {
            System.Array.Copy(source, Buffer(), source.Length);
        }

        // The buffer is made on first use, as Unity creates a render texture when it is first drawn.
        private Color32[] Buffer()
        {
            if (pixels == null || pixels.Length != texWidth * texHeight)
            {
                pixels = new Color32[texWidth * texHeight];
            }
            created = true;
            return pixels;
        }
    }
}
