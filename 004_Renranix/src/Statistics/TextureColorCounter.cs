/*
 * Counts, in a texture's raw bytes, the pixels of each color already listed as a key in the given
 * dictionary, and writes the counts back into it. Colors are copied into mutable reference-type
 * keys with a value comparer, so one reusable lookup key can be refilled for each pixel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renranix.Statistics
{
    internal static class TextureColorCounter
    {
        public static void Count(Texture2D texture, Dictionary<Color32, int> colorDictionary)
        {
            var rawData = texture.GetRawTextureData();
            var fastColor = new ColorFast();

            // Only colors present before the call are counted; pixels of any other color are
            // ignored.
            var dict = new Dictionary<ColorFast, ColorCounter>(new ColorFastEqualityComparer());
            foreach (var pair in colorDictionary)
            {
                dict[new ColorFast
                            {
                                a = pair.Key.a,
                                r = pair.Key.r,
                                g = pair.Key.g,
                                b = pair.Key.b
                            }] = new ColorCounter();
            }

            // Reads 4 bytes per pixel in a, r, g, b order; because i stops at Length, trailing
            // bytes short of a full group are skipped.
            for (var i = 4; i <= rawData.Length; i += 4)
            {
                fastColor.a = rawData[i - 4];
                fastColor.r = rawData[i - 3];
                fastColor.g = rawData[i - 2];
                fastColor.b = rawData[i - 1];

                // Pure black is skipped whatever its alpha, so a black key always ends with a
                // count of 0.
                if (fastColor.r == 0 && fastColor.g == 0 && fastColor.b == 0)
                {
                    continue;
                }

                ColorCounter counter;
                if (dict.TryGetValue(fastColor, out counter))
                {
                    // ColorCounter is a class, so this increments the counter stored in the
                    // dictionary itself.
                    counter.Count += 1;
                }
            }

            foreach (var pair in dict)
            {
                // Every key is rewritten, so colors with no matching pixels get 0 and earlier
                // counts are replaced.
                colorDictionary[new Color32(pair.Key.r, pair.Key.g, pair.Key.b, pair.Key.a)] = pair.Value.Count;
            }
        }

        private class ColorFast
        {
            public byte a;
            public byte r;
            public byte g;
            public byte b;
        }

        private class ColorFastEqualityComparer : IEqualityComparer<ColorFast>
        {
            public bool Equals(ColorFast x, ColorFast y)
            {
                return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
            }

            public int GetHashCode(ColorFast color)
            {
                unchecked
                {
                    // Combines the four channels with the multiplier 397, using the same channels
                    // that Equals compares.
                    int hashCode = color.r;
                    hashCode = (hashCode * 397) ^ color.g;
                    hashCode = (hashCode * 397) ^ color.b;
                    hashCode = (hashCode * 397) ^ color.a;
                    return hashCode;
                }
            }
        }

        private class ColorCounter
        {
            public int Count { get; set; }
        }
    }
}
