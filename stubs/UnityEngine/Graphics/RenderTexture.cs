// Stand-in for Unity's RenderTexture: no GPU; a pixel buffer that a camera clears to its background
// colour when it renders and that Graphics.Blit and Texture2D.ReadPixels copy from and to.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7,
    }

    public class RenderTexture : Texture
    {
        private Color32[] pixels;

        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            texWidth = width;
            texHeight = height;
            name = "";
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

        public int antiAliasing { get; set; } = 1;

        public void Release()
        {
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
            return pixels;
        }
    }
}
