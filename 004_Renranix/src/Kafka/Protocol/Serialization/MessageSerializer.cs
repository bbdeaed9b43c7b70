/*
 * Encodes one Message into a byte array laid out as in the summary above. The array is sized up
 * front from the fixed overhead plus the key and value lengths. The method writes the body first,
 * starting at byte 4, and then goes back to position 0 to write the CRC of everything after it. A
 * null key or value is written as a length of -1 followed by no bytes.
 */
using System.IO;
using Renranix.Kafka.ThirdParty;
namespace Renranix.Kafka.Protocol.Serialization
{
    /// <summary>
    ///     Message format
    ///     MessageSet => [Offset MessageSize Message]
    ///     Offset => int64
    ///     MessageSize => int32
    ///
    ///     Message =>
    ///     Crc => int32
    ///     MagicByte => int8
    ///     Attributes => int8
    ///     Timestamp => int64
    ///     Key => bytes
    ///     Value => bytes
    ///     Crc is computed starting with magic byte.
    /// </summary>
    internal class MessageSerializer
    {
        private const int CrcSize = 4;
        private const int MagicByteSize = 1;
        private const int AttributesSize = 1;
        private const int TimestampSize = 8;
        /// <summary>
        /// Covers the two int32 length prefixes, one for the key and one for the value.
        /// </summary>
        private const int PayloadOverhead = 8;
        /// <summary>
        /// 4 + 1 + 1 + 8 + 8 = 22 bytes that every message has before any key or value bytes.
        /// </summary>
        public const int MessageOverhead = CrcSize + MagicByteSize + AttributesSize + TimestampSize + PayloadOverhead;

        private const sbyte MagicByte = 1;

        private static readonly Crc32 Crc = new Crc32();

        public static byte[] Serialize(Message message)
        {
            // Example: a 3-byte key and a 5-byte value give 22 + 3 + 5 = 30 bytes, and a null key
            // with a 5-byte value gives 27.
            var resultBytes = new byte[MessageOverhead + (message.Key == null ? 0 : message.Key.Length) +
                                        (message.Value == null ? 0 : message.Value.Length)];

            using (var writer = new BinaryWriter(new MemoryStream(resultBytes)))
            {
                // Leaves the first four bytes free for the CRC, which can only be computed after
                // the rest of the buffer is filled.
                writer.BaseStream.Position = CrcSize;
                writer.Write(MagicByte);
                writer.Write((sbyte) 0);
                writer.Write(PrimitivesConverter.ConvertInt64(message.Timestamp));
                // An empty key writes length 0, while a null key writes -1. Both are followed by
                // no key bytes.
                writer.Write(PrimitivesConverter.ConvertInt32(message.Key == null ? -1 : message.Key.Length));
                if (message.Key != null)
                {
                    writer.Write(message.Key);
                }
                writer.Write(PrimitivesConverter.ConvertInt32(message.Value == null ? -1 : message.Value.Length));
                if (message.Value != null)
                {
                    writer.Write(message.Value);
                }

                // The CRC covers bytes 4 through the end, so it includes the magic byte but not
                // the CRC field itself.
                writer.BaseStream.Position = 0;
                writer.Write(Crc.ComputeHash(resultBytes, CrcSize, resultBytes.Length - CrcSize));
            }
            return resultBytes;
        }
    }
}
