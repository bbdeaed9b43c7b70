/*
 * Byte-reading helpers used by the Kafka code.
 */
using System.IO;
using System.Net.Sockets;

namespace Renranix.Kafka
{
    static class Utils
    {
        public static BinaryReader CreateReader(byte[] bytes)
        {
            return new BinaryReader(new MemoryStream(bytes));
        }

        /// <summary>
        /// Loops because one Read may return fewer bytes than asked for. The result is the end
        /// offset, not a byte count: offset 4, length 10 and reads of 6 then 4 return 14. A
        /// zero-byte read ends the loop early.
        /// </summary>
        public static int ReadSocket(NetworkStream stream, byte[] buffer, int offset, int length)
        {
            while (true)
            {
                var justRead = stream.Read(buffer, offset, length);
                offset += justRead;
                length -= justRead;
                if (justRead == 0 || length == 0) return offset;
            }
        }
    }
}
