// Stand-in for Unity's textures (UnityEngine.Texture, Texture2D and TextureFormat).
// Texture2D keeps its pixels for real. It compresses nothing and builds no mip chain: its raw data is
// the first level's pixels as Unity lays out RGB24 and ARGB32 (any other format as RGBA32), or the
// bytes last given to LoadRawTextureData.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        DXT1 = 10,
        DXT5 = 12,
        PVRTC_RGB4 = 32,
        PVRTC_RGBA4 = 33,
        ETC_RGB4 = 34,
        ETC2_RGBA8 = 47,
    }

    public class Texture : Object
    {
        protected int texWidth;
        protected int texHeight;

        public virtual int width { get { return texWidth; } set { texWidth = value; } }
        public virtual int height { get { return texHeight; } set { texHeight = value; } }

        // Stand-in only: the pixels of the texture's first level, bottom row first, as Unity lays them out.
        internal virtual Color32[] ReadAllPixels()
        {
            return new Color32[texWidth * texHeight];
        }
    }

    public class Texture2D : Texture
    {
        private TextureFormat textureFormat;
        private Color32[] pixels;
        // Raw data as given to LoadRawTextureData or last produced; dropped when the pixels change.
        private byte[] rawData;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            texWidth = width;
            texHeight = height;
            textureFormat = format;
            pixels = new Color32[width * height];
            name = "";
        }

        public TextureFormat format { get { return textureFormat; } }

        public Color[] GetPixels()
        {
            var result = new Color[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = pixels[i];
            }
            return result;
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            SetPixels(0, 0, texWidth, texHeight, colors);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors == null || colors.Length < blockWidth * blockHeight)
            {
                throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data provided");
            }
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    pixels[(y + j) * texWidth + x + i] = Quantize(colors[j * blockWidth + i]);
                }
            }
            rawData = null;
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < pixels.Length)
            {
                throw new ArgumentException("Texture2D.SetPixels32: size of data to be filled was larger than the size of data provided");
            }
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Quantize(colors[i]);
            }
            rawData = null;
        }

        public void Apply()
        {
        }

        public bool Resize(int width, int height)
        {
            texWidth = width;
            texHeight = height;
            pixels = new Color32[width * height];
            rawData = null;
            return true;
        }

        /// <summary>
        /// Unity compresses to DXT1 or DXT5 here; the stand-in keeps the pixels and the format.
        /// </summary>
        public void Compress(bool highQuality)
        {
        }

        public byte[] GetRawTextureData()
        {
            if (rawData == null)
            {
                rawData = EncodePixels();
            }
            return (byte[])rawData.Clone();
        }

        /// <summary>
        /// Keeps the bytes as the texture's raw data, in the format it was made with; the pixels
        /// stay as they are (the stand-in decodes no raw data).
        /// </summary>
        public void LoadRawTextureData(byte[] data)
        {
            rawData = (byte[])data.Clone();
        }

        /// <summary>
        /// Reads a PNG or JPG. As in Unity, a JPG gives RGB24 and a PNG gives ARGB32; the size
        /// becomes the image's. Returns false (and leaves a small error texture) on bad data.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            return LoadImage(data, false);
        }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                image = null;
            }
            if (image == null)
            {
                Resize(8, 8);
                return false;
            }
            bool isPng = data.Length > 4 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47;
            textureFormat = isPng ? TextureFormat.ARGB32 : TextureFormat.RGB24;
            Resize(image.Width, image.Height);
            // stb gives the top row first; Unity keeps the bottom row first.
            for (int y = 0; y < image.Height; y++)
            {
                int src = (image.Height - 1 - y) * image.Width * 4;
                for (int x = 0; x < image.Width; x++)
                {
                    int s = src + x * 4;
                    pixels[y * texWidth + x] = new Color32(image.Data[s], image.Data[s + 1], image.Data[s + 2], image.Data[s + 3]);
                }
            }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WritePng(TopRowFirstRgba(), texWidth, texHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Copies a rectangle of RenderTexture.active into this texture at (destX, destY).
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            RenderTexture active = RenderTexture.active;
            int srcWidth = active != null ? active.width : Screen.width;
            int srcHeight = active != null ? active.height : Screen.height;
            Color32[] src = active != null ? active.ReadAllPixels() : new Color32[srcWidth * srcHeight];
            int x0 = (int)source.x;
            int y0 = (int)source.y;
            for (int j = 0; j < (int)source.height; j++)
            {
                for (int i = 0; i < (int)source.width; i++)
                {
                    int sx = x0 + i;
                    int sy = y0 + j;
                    int dx = destX + i;
                    int dy = destY + j;
                    if (sx < 0 || sy < 0 || sx >= srcWidth || sy >= srcHeight || dx >= texWidth || dy >= texHeight)
                    {
                        continue;
                    }
                    pixels[dy * texWidth + dx] = Quantize(src[sy * srcWidth + sx]);
                }
            }
            rawData = null;
        }

        internal override Color32[] ReadAllPixels()
        {
            return pixels;
        }

        internal override Object CloneObject()
        {
            var copy = new Texture2D(texWidth, texHeight, textureFormat, false);
            copy.name = name;
            copy.pixels = (Color32[])pixels.Clone();
            copy.rawData = rawData != null ? (byte[])rawData.Clone() : null;
            return copy;
        }

        private byte[] TopRowFirstRgba()
        {
            var data = new byte[texWidth * texHeight * 4];
            for (int y = 0; y < texHeight; y++)
            {
                int dst = (texHeight - 1 - y) * texWidth * 4;
                for (int x = 0; x < texWidth; x++)
                {
                    Color32 c = pixels[y * texWidth + x];
                    int d = dst + x * 4;
                    data[d] = c.r;
                    data[d + 1] = c.g;
                    data[d + 2] = c.b;
                    data[d + 3] = c.a;
                }
            }
            return data;
        }

        // Keeps only what the format can hold, so GetPixels answers as on a device.
        private Color32 Quantize(Color32 c)
        {
            return textureFormat == TextureFormat.RGB24 ? new Color32(c.r, c.g, c.b, 255) : c;
        }

        private Color32 Quantize(Color c)
        {
            return Quantize((Color32)c);
        }

        private byte[] EncodePixels()
        {
            int size = textureFormat == TextureFormat.RGB24 ? 3 : 4;
            var data = new byte[pixels.Length * size];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color32 c = pixels[i];
                int d = i * size;
                if (textureFormat == TextureFormat.ARGB32)
                {
                    data[d] = c.a; data[d + 1] = c.r; data[d + 2] = c.g; data[d + 3] = c.b;
                }
                else
                {
                    data[d] = c.r; data[d + 1] = c.g; data[d + 2] = c.b;
                    if (size == 4)
                    {
                        data[d + 3] = c.a;
                    }
                }
            }
            return data;
        }
    }
}
