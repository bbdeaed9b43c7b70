using System;
using System.Collections.Generic;

namespace Renranix.Kafka
{
    /// <summary>
    /// Collects byte chunks in order and joins them on request; appending another writer copies
    /// its bytes, so that writer can be written again later.
    /// </summary>
    internal class ByteWriter
    {
        private readonly List<byte[]> _chunks = new List<byte[]>();

        public int Length { get; private set; }

        public void Append(byte[] bytes)
        {
            _chunks.Add(bytes);
            Length += bytes.Length;
        }

        public void Append(ByteWriter byteWriter)
        {
            Append(byteWriter.GetAllBytes());
        }

        public void Prepend(byte[] bytes)
        {
            _chunks.Insert(0, bytes);
            Length += bytes.Length;
        }

        public byte[] GetAllBytes()
        {
            var result = new byte[Length];
            var offset = 0;
            foreach (var chunk in _chunks)
            {
                Buffer.BlockCopy(chunk, 0, result, offset, chunk.Length);
                offset += chunk.Length;
            }
            return result;
        }
    }
}
