// Stand-in for Unity's textures (UnityEngine.Texture, Texture2D, TextureFormat and the sampler enums).
// Texture2D keeps its pixels for real; raw data is laid out per format as Unity does, compressed
// formats keep the bytes they were given (DXT1/DXT5 are encoded and decoded for real).
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        R16 = 9,
        DXT1 = 10,
        DXT5 = 12,
        RGBA4444 = 13,
        BGRA32 = 14,
        PVRTC_RGB2 = 30,
        PVRTC_RGBA2 = 31,
        PVRTC_RGB4 = 32,
        PVRTC_RGBA4 = 33,
        ETC_RGB4 = 34,
        ETC2_RGB = 45,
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
        private bool mipChain;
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
            mipChain = mipmap;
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
        /// Compresses to DXT1, or DXT5 when the format has an alpha channel, as Unity does on a
        /// standalone player. The pixels are kept as the encoder sees them.
        /// </summary>
        public void Compress(bool highQuality)
        {
            if (IsCompressed(textureFormat))
            {
                return;
            }
            textureFormat = HasAlphaChannel(textureFormat) ? TextureFormat.DXT5 : TextureFormat.DXT1;
            rawData = null;
            pixels = DecodeLevel(EncodeLevel(pixels, texWidth, texHeight, textureFormat), texWidth, texHeight, textureFormat);
        }

        public byte[] GetRawTextureData()
        {
            if (rawData == null)
            {
                rawData = EncodeAllLevels();
            }
            return (byte[])rawData.Clone();
        }

        public void LoadRawTextureData(byte[] data)
        {
            int levelSize = LevelSize(texWidth, texHeight, textureFormat);
            if (data == null || data.Length < levelSize)
            {
                throw new ArgumentException("LoadRawTextureData: not enough data provided (will result in overread).");
            }
            rawData = (byte[])data.Clone();
            Color32[] decoded = DecodeLevel(rawData, texWidth, texHeight, textureFormat);
            if (decoded != null)
            {
                pixels = decoded;
            }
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
            var copy = new Texture2D(texWidth, texHeight, textureFormat, mipChain);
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
            switch (textureFormat)
            {
                case TextureFormat.RGB24:
                case TextureFormat.DXT1:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGB4:
                    return new Color32(c.r, c.g, c.b, 255);
                case TextureFormat.Alpha8:
                    return new Color32(255, 255, 255, c.a);
                case TextureFormat.R16:
                    return new Color32(c.r, 0, 0, 255);
                case TextureFormat.RGB565:
                    return Decode565(Encode565(c));
                case TextureFormat.ARGB4444:
                case TextureFormat.RGBA4444:
                    return new Color32((byte)((c.r >> 4) * 17), (byte)((c.g >> 4) * 17), (byte)((c.b >> 4) * 17), (byte)((c.a >> 4) * 17));
                default:
                    return c;
            }
        }

        private Color32 Quantize(Color c)
        {
            return Quantize((Color32)c);
        }

        private static bool HasAlphaChannel(TextureFormat format)
        {
            switch (format)
            {
                case TextureFormat.RGB24:
                case TextureFormat.RGB565:
                case TextureFormat.R16:
                case TextureFormat.DXT1:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGB4:
                    return false;
                default:
                    return true;
            }
        }

        private static bool IsCompressed(TextureFormat format)
        {
            switch (format)
            {
                case TextureFormat.DXT1:
                case TextureFormat.DXT5:
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGBA2:
                case TextureFormat.PVRTC_RGB4:
                case TextureFormat.PVRTC_RGBA4:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                case TextureFormat.ETC2_RGBA8:
                    return true;
                default:
                    return false;
            }
        }

        private static int MipCount(int width, int height)
        {
            int count = 1;
            int size = Math.Max(width, height);
            while (size > 1)
            {
                size >>= 1;
                count++;
            }
            return count;
        }

        // Bytes of one mip level of the given size, as Unity lays it out.
        private static int LevelSize(int width, int height, TextureFormat format)
        {
            int blocks = Math.Max(1, (width + 3) / 4) * Math.Max(1, (height + 3) / 4);
            switch (format)
            {
                case TextureFormat.Alpha8:
                    return width * height;
                case TextureFormat.ARGB4444:
                case TextureFormat.RGBA4444:
                case TextureFormat.RGB565:
                case TextureFormat.R16:
                    return width * height * 2;
                case TextureFormat.RGB24:
                    return width * height * 3;
                case TextureFormat.DXT1:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                    return blocks * 8;
                case TextureFormat.DXT5:
                case TextureFormat.ETC2_RGBA8:
                    return blocks * 16;
                case TextureFormat.PVRTC_RGB4:
                case TextureFormat.PVRTC_RGBA4:
                    return Math.Max(width, 8) * Math.Max(height, 8) / 2;
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGBA2:
                    return Math.Max(width, 16) * Math.Max(height, 8) / 4;
                default:
                    return width * height * 4;
            }
        }

        private byte[] EncodeAllLevels()
        {
            int levels = mipChain ? MipCount(texWidth, texHeight) : 1;
            var stream = new MemoryStream();
            Color32[] level = pixels;
            int w = texWidth;
            int h = texHeight;
            for (int i = 0; i < levels; i++)
            {
                byte[] bytes = EncodeLevel(level, w, h, textureFormat);
                stream.Write(bytes, 0, bytes.Length);
                if (i + 1 < levels)
                {
                    level = Downsample(level, w, h);
                    w = Math.Max(1, w / 2);
                    h = Math.Max(1, h / 2);
                }
            }
            return stream.ToArray();
        }

        private static Color32[] Downsample(Color32[] src, int w, int h)
        {
            int nw = Math.Max(1, w / 2);
            int nh = Math.Max(1, h / 2);
            var dst = new Color32[nw * nh];
            for (int y = 0; y < nh; y++)
            {
                for (int x = 0; x < nw; x++)
                {
                    int r = 0, g = 0, b = 0, a = 0, n = 0;
                    for (int j = 0; j < 2; j++)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            int sx = Math.Min(w - 1, x * 2 + i);
                            int sy = Math.Min(h - 1, y * 2 + j);
                            Color32 c = src[sy * w + sx];
                            r += c.r; g += c.g; b += c.b; a += c.a; n++;
                        }
                    }
                    dst[y * nw + x] = new Color32((byte)(r / n), (byte)(g / n), (byte)(b / n), (byte)(a / n));
                }
            }
            return dst;
        }

        private static byte[] EncodeLevel(Color32[] src, int w, int h, TextureFormat format)
        {
            var data = new byte[LevelSize(w, h, format)];
            switch (format)
            {
                case TextureFormat.DXT1:
                case TextureFormat.DXT5:
                    EncodeDxt(src, w, h, format == TextureFormat.DXT5, data);
                    return data;
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGBA2:
                case TextureFormat.PVRTC_RGB4:
                case TextureFormat.PVRTC_RGBA4:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                case TextureFormat.ETC2_RGBA8:
                    // No encoder for these in the stand-in: a zeroed level of the right size.
                    return data;
            }
            for (int i = 0; i < w * h; i++)
            {
                Color32 c = src[i];
                switch (format)
                {
                    case TextureFormat.Alpha8:
                        data[i] = c.a;
                        break;
                    case TextureFormat.RGB24:
                        data[i * 3] = c.r; data[i * 3 + 1] = c.g; data[i * 3 + 2] = c.b;
                        break;
                    case TextureFormat.ARGB32:
                        data[i * 4] = c.a; data[i * 4 + 1] = c.r; data[i * 4 + 2] = c.g; data[i * 4 + 3] = c.b;
                        break;
                    case TextureFormat.BGRA32:
                        data[i * 4] = c.b; data[i * 4 + 1] = c.g; data[i * 4 + 2] = c.r; data[i * 4 + 3] = c.a;
                        break;
                    case TextureFormat.RGB565:
                        WriteUShort(data, i * 2, Encode565(c));
                        break;
                    case TextureFormat.R16:
                        WriteUShort(data, i * 2, (ushort)(c.r * 257));
                        break;
                    case TextureFormat.ARGB4444:
                        WriteUShort(data, i * 2, (ushort)(((c.a >> 4) << 12) | ((c.r >> 4) << 8) | ((c.g >> 4) << 4) | (c.b >> 4)));
                        break;
                    case TextureFormat.RGBA4444:
                        WriteUShort(data, i * 2, (ushort)(((c.r >> 4) << 12) | ((c.g >> 4) << 8) | ((c.b >> 4) << 4) | (c.a >> 4)));
                        break;
                    default:
                        data[i * 4] = c.r; data[i * 4 + 1] = c.g; data[i * 4 + 2] = c.b; data[i * 4 + 3] = c.a;
                        break;
                }
            }
            return data;
        }

        // The first level's pixels from raw data, or null for a format the stand-in does not decode.
        private static Color32[] DecodeLevel(byte[] data, int w, int h, TextureFormat format)
        {
            var dst = new Color32[w * h];
            switch (format)
            {
                case TextureFormat.DXT1:
                case TextureFormat.DXT5:
                    DecodeDxt(data, w, h, format == TextureFormat.DXT5, dst);
                    return dst;
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGBA2:
                case TextureFormat.PVRTC_RGB4:
                case TextureFormat.PVRTC_RGBA4:
                case TextureFormat.ETC_RGB4:
                case TextureFormat.ETC2_RGB:
                case TextureFormat.ETC2_RGBA8:
                    return null;
            }
            for (int i = 0; i < w * h; i++)
            {
                switch (format)
                {
                    case TextureFormat.Alpha8:
                        dst[i] = new Color32(255, 255, 255, data[i]);
                        break;
                    case TextureFormat.RGB24:
                        dst[i] = new Color32(data[i * 3], data[i * 3 + 1], data[i * 3 + 2], 255);
                        break;
                    case TextureFormat.ARGB32:
                        dst[i] = new Color32(data[i * 4 + 1], data[i * 4 + 2], data[i * 4 + 3], data[i * 4]);
                        break;
                    case TextureFormat.BGRA32:
                        dst[i] = new Color32(data[i * 4 + 2], data[i * 4 + 1], data[i * 4], data[i * 4 + 3]);
                        break;
                    case TextureFormat.RGB565:
                        dst[i] = Decode565(ReadUShort(data, i * 2));
                        break;
                    case TextureFormat.R16:
                        dst[i] = new Color32((byte)(ReadUShort(data, i * 2) >> 8), 0, 0, 255);
                        break;
                    case TextureFormat.ARGB4444:
                    {
                        int v = ReadUShort(data, i * 2);
                        dst[i] = new Color32((byte)(((v >> 8) & 15) * 17), (byte)(((v >> 4) & 15) * 17), (byte)((v & 15) * 17), (byte)(((v >> 12) & 15) * 17));
                        break;
                    }
                    case TextureFormat.RGBA4444:
                    {
                        int v = ReadUShort(data, i * 2);
                        dst[i] = new Color32((byte)(((v >> 12) & 15) * 17), (byte)(((v >> 8) & 15) * 17), (byte)(((v >> 4) & 15) * 17), (byte)((v & 15) * 17));
                        break;
                    }
                    default:
                        dst[i] = new Color32(data[i * 4], data[i * 4 + 1], data[i * 4 + 2], data[i * 4 + 3]);
                        break;
                }
            }
            return dst;
        }

        private static void WriteUShort(byte[] data, int offset, ushort value)
        {
            data[offset] = (byte)value;
            data[offset + 1] = (byte)(value >> 8);
        }

        private static int ReadUShort(byte[] data, int offset)
        {
            return data[offset] | (data[offset + 1] << 8);
        }

        private static ushort Encode565(Color32 c)
        {
            return (ushort)(((c.r >> 3) << 11) | ((c.g >> 2) << 5) | (c.b >> 3));
        }

        private static Color32 Decode565(int v)
        {
            int r = (v >> 11) & 31;
            int g = (v >> 5) & 63;
            int b = v & 31;
            return new Color32((byte)((r << 3) | (r >> 2)), (byte)((g << 2) | (g >> 4)), (byte)((b << 3) | (b >> 2)), 255);
        }

        // A plain DXT1/DXT5 block encoder: the block's darkest and brightest colours as end points.
        private static void EncodeDxt(Color32[] src, int w, int h, bool withAlpha, byte[] dst)
        {
            int bw = Math.Max(1, (w + 3) / 4);
            int bh = Math.Max(1, (h + 3) / 4);
            int offset = 0;
            var block = new Color32[16];
            for (int by = 0; by < bh; by++)
            {
                for (int bx = 0; bx < bw; bx++)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        int x = Math.Min(w - 1, bx * 4 + (i & 3));
                        int y = Math.Min(h - 1, by * 4 + (i >> 2));
                        block[i] = src[y * w + x];
                    }
                    if (withAlpha)
                    {
                        EncodeAlphaBlock(block, dst, offset);
                        offset += 8;
                    }
                    EncodeColorBlock(block, dst, offset);
                    offset += 8;
                }
            }
        }

        private static void EncodeAlphaBlock(Color32[] block, byte[] dst, int offset)
        {
            byte min = 255, max = 0;
            foreach (Color32 c in block)
            {
                min = Math.Min(min, c.a);
                max = Math.Max(max, c.a);
            }
            dst[offset] = max;
            dst[offset + 1] = min;
            var palette = AlphaPalette(max, min);
            ulong bits = 0;
            for (int i = 0; i < 16; i++)
            {
                bits |= (ulong)Nearest(palette, block[i].a) << (3 * i);
            }
            for (int i = 0; i < 6; i++)
            {
                dst[offset + 2 + i] = (byte)(bits >> (8 * i));
            }
        }

        private static int[] AlphaPalette(int a0, int a1)
        {
            var p = new int[8];
            p[0] = a0;
            p[1] = a1;
            if (a0 > a1)
            {
                for (int i = 1; i < 7; i++)
                {
                    p[i + 1] = ((7 - i) * a0 + i * a1) / 7;
                }
            }
            else
            {
                for (int i = 1; i < 5; i++)
                {
                    p[i + 1] = ((5 - i) * a0 + i * a1) / 5;
                }
                p[6] = 0;
                p[7] = 255;
            }
            return p;
        }

        private static int Nearest(int[] palette, int value)
        {
            int best = 0;
            for (int i = 1; i < palette.Length; i++)
            {
                if (Math.Abs(palette[i] - value) < Math.Abs(palette[best] - value))
                {
                    best = i;
                }
            }
            return best;
        }

        private static void EncodeColorBlock(Color32[] block, byte[] dst, int offset)
        {
            Color32 lo = block[0], hi = block[0];
            int loSum = int.MaxValue, hiSum = -1;
            foreach (Color32 c in block)
            {
                int sum = c.r + c.g + c.b;
                if (sum < loSum) { loSum = sum; lo = c; }
                if (sum > hiSum) { hiSum = sum; hi = c; }
            }
            ushort c0 = Encode565(hi);
            ushort c1 = Encode565(lo);
            if (c0 < c1)
            {
                ushort t = c0; c0 = c1; c1 = t;
            }
            WriteUShort(dst, offset, c0);
            WriteUShort(dst, offset + 2, c1);
            Color32[] palette = ColorPalette(c0, c1, c0 > c1);
            uint bits = 0;
            for (int i = 0; i < 16; i++)
            {
                int best = 0, bestDist = int.MaxValue;
                for (int p = 0; p < (c0 > c1 ? 4 : 3); p++)
                {
                    int dr = palette[p].r - block[i].r, dg = palette[p].g - block[i].g, db = palette[p].b - block[i].b;
                    int dist = dr * dr + dg * dg + db * db;
                    if (dist < bestDist) { bestDist = dist; best = p; }
                }
                bits |= (uint)best << (2 * i);
            }
            for (int i = 0; i < 4; i++)
            {
                dst[offset + 4 + i] = (byte)(bits >> (8 * i));
            }
        }

        private static Color32[] ColorPalette(int c0, int c1, bool fourColors)
        {
            Color32 a = Decode565(c0), b = Decode565(c1);
            var p = new Color32[4];
            p[0] = a;
            p[1] = b;
            if (fourColors)
            {
                p[2] = new Color32((byte)((2 * a.r + b.r) / 3), (byte)((2 * a.g + b.g) / 3), (byte)((2 * a.b + b.b) / 3), 255);
                p[3] = new Color32((byte)((a.r + 2 * b.r) / 3), (byte)((a.g + 2 * b.g) / 3), (byte)((a.b + 2 * b.b) / 3), 255);
            }
            else
            {
                p[2] = new Color32((byte)((a.r + b.r) / 2), (byte)((a.g + b.g) / 2), (byte)((a.b + b.b) / 2), 255);
                p[3] = new Color32(0, 0, 0, 0);
            }
            return p;
        }

        private static void DecodeDxt(byte[] data, int w, int h, bool withAlpha, Color32[] dst)
        {
            int bw = Math.Max(1, (w + 3) / 4);
            int bh = Math.Max(1, (h + 3) / 4);
            int offset = 0;
            for (int by = 0; by < bh; by++)
            {
                for (int bx = 0; bx < bw; bx++)
                {
                    int[] alphas = null;
                    ulong alphaBits = 0;
                    if (withAlpha)
                    {
                        alphas = AlphaPalette(data[offset], data[offset + 1]);
                        for (int i = 0; i < 6; i++)
                        {
                            alphaBits |= (ulong)data[offset + 2 + i] << (8 * i);
                        }
                        offset += 8;
                    }
                    int c0 = ReadUShort(data, offset);
                    int c1 = ReadUShort(data, offset + 2);
                    Color32[] palette = ColorPalette(c0, c1, withAlpha || c0 > c1);
                    uint bits = (uint)(data[offset + 4] | (data[offset + 5] << 8) | (data[offset + 6] << 16) | (data[offset + 7] << 24));
                    offset += 8;
                    for (int i = 0; i < 16; i++)
                    {
                        int x = bx * 4 + (i & 3);
                        int y = by * 4 + (i >> 2);
                        if (x >= w || y >= h)
                        {
                            continue;
                        }
                        Color32 c = palette[(bits >> (2 * i)) & 3];
                        if (withAlpha)
                        {
                            c.a = (byte)alphas[(alphaBits >> (3 * i)) & 7];
                        }
                        dst[y * w + x] = c;
                    }
                }
            }
        }
    }
}
