/*
 * Encodes and decodes the big-endian primitives of the Kafka wire format. The Convert methods turn
 * values into byte arrays with length prefixes. The To methods read the same shapes back from a
 * BinaryReader and map a length of -1 to null. Integers are swapped between host and network order
 * with the IPAddress helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Renranix.Kafka
{
    internal static class PrimitivesConverter
    {
        #region Nested Types

        /// <summary>
        /// Reads one array element from the reader; ToArray calls it once for each declared
        /// element.
        /// </summary>
        internal delegate T ArrayElementExtractorDelegate<T>(BinaryReader reader);

        #endregion

        public static byte[] ConvertArray<T>(IEnumerable<T> array, Func<T, byte[]> elementConverter)
        {
            return ConvertArray(array, (element, byteWriter) => byteWriter.Append(elementConverter(element)));
        }

        /// <summary>
        /// Enumerates the elements once, counting as it writes, then prepends the count as a 4-byte
        /// int; an empty sequence gives just 00 00 00 00.
        /// </summary>
        public static byte[] ConvertArray<T>(IEnumerable<T> array, Action<T, ByteWriter> elementConverter)
        {
            var byteWriter = new ByteWriter();
            var arrayLength = 0;
            foreach (var element in array)
            {
                elementConverter(element, byteWriter);
                ++arrayLength;
            }
            byteWriter.Prepend(ConvertInt32(arrayLength));
            return byteWriter.GetAllBytes();
        }

        public static byte[] ConvertBytes(byte[] bytes)
        {
            if (bytes == null)
            {
                // A null array is encoded as length -1 with no body, which ToBytes reads back as
                // null.
                return ConvertInt32(-1);
            }

            var lengthArr = ConvertInt32(bytes.Length);
            var result = new byte[bytes.Length + lengthArr.Length];

            lengthArr.CopyTo(result, 0);
            bytes.CopyTo(result, lengthArr.Length);

            return result;
        }

        /// <summary>
        /// The prefix is a 2-byte length of the UTF-8 bytes, not of the characters; for example,
        /// "hé" encodes as 00 03 followed by three bytes.
        /// </summary>
        public static byte[] ConvertString(string str)
        {
            if (str == null)
            {
                return ConvertInt16(-1);
            }

            var strBytes = Encoding.UTF8.GetBytes(str);
            var lengthArr = ConvertInt16((short)strBytes.Length);
            var result = new byte[strBytes.Length + lengthArr.Length];

            lengthArr.CopyTo(result, 0);
            strBytes.CopyTo(result, 2);

            return result;
        }

        public static byte[] ConvertInt64(long number)
        {
            // HostToNetworkOrder reverses the bytes on little-endian machines, so 1 encodes as 00
            // 00 00 00 00 00 00 01.
            return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(number));
        }

        public static byte[] ConvertInt32(int number)
        {
            return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(number));
        }

        public static byte[] ConvertInt16(short number)
        {
            return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(number));
        }

        public static T[] ToArray<T>(BinaryReader reader, ArrayElementExtractorDelegate<T> arrayElementExtractor)
        {
            // The element count is a big-endian int32; -1 means a null array, and any other
            // negative value is rejected.
            var length = ToInt32(reader);
            if (length == -1)
            {
                return null;
            }

            if (length < 0)
            {
                throw new PrimitivesConverterException(string.Format("Length of the array has wrong value: {0}", length));
            }

            var resultArray = new T[length];
            for (var i = 0; i < length; i++)
            {
                try
                {
                    resultArray[i] = arrayElementExtractor(reader);
                }
                catch (Exception ex)
                {
                    throw new PrimitivesConverterException(
                        string.Format(
                            "An error has occured during extracting an element {0} of the array. See the inner exception for more details.",
                            i),
                        ex);
                }
            }


            return resultArray;
        }

        public static byte[] ToBytes(BinaryReader reader)
        {
            var length = ToInt32(reader);
            if (length < 0 && length != -1)
            {
                throw new PrimitivesConverterException(string.Format("Length of the byte array has wrong value: {0}", length));
            }

            if (length == -1)
            {
                return null;
            }

            // A length of 0 yields an empty array, distinct from the null returned for -1.
            return reader.ReadBytes(length).ToArray();
        }

        public static string ToString(BinaryReader reader)
        {
            var length = ToInt16(reader);
            if (length < 0 && length != -1)
            {
                throw new PrimitivesConverterException(string.Format("Length of the string has wrong value: {0}", length));
            }

            if (length == -1)
            {
                return null;
            }

            // The length counts UTF-8 bytes; 0 gives an empty string, unlike -1, which gives null.
            return Encoding.UTF8.GetString(reader.ReadBytes(length));
        }

        public static long ToInt64(BinaryReader reader)
        {
            return IPAddress.NetworkToHostOrder(reader.ReadInt64());
        }

        public static int ToInt32(BinaryReader reader)
        {
            return IPAddress.NetworkToHostOrder(reader.ReadInt32());
        }

        /// <summary>
        /// Reads from raw buffers such as the 4-byte response size prefix, starting at offset and
        /// converting from network order.
        /// </summary>
        public static int ToInt32(byte[] buffer, int offset)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buffer, offset));
        }

        public static short ToInt16(BinaryReader reader)
        {
            return IPAddress.NetworkToHostOrder(reader.ReadInt16());
        }

        public static sbyte ToInt8(BinaryReader reader)
        {
            return reader.ReadSByte();
        }

        public static bool ToBool(BinaryReader reader)
        {
            // Any nonzero byte reads as true.
            return reader.ReadByte() > 0;
        }
    }
}
