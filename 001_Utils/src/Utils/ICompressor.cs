using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// Handles raw byte compression and flat zip archives mapped by entry name.
    /// </summary>
    public interface ICompressor
    {
        byte[] Compress(byte[] uncompressedBytes);
        byte[] Uncompress(byte[] compressedBytes);
        Dictionary<string, byte[]> DecompressFlatZipFile(System.IO.Stream stream);
        byte[] CompressToZipFile(Dictionary<string, byte[]> files);
    }
}
