/*
 * Holds one captured texture: its size, TextureFormat as an integer, its pixel bytes and its
 * content hash.
 */
namespace Renranix.SmartObject
{
    public class TextureData
    {
        public string Name;
        public int Width;
        public int Height;
        public int Format;
        public byte[] RawBytes;
        public string ByteHash;
    }
}
