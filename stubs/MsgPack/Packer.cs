// Stand-in for MsgPack.Cli's Packer: writes MessagePack through the MessagePack package's
// MessagePackWriter and hands the bytes to the stream on Flush.
using System;
using System.Buffers;
using System.IO;
using MessagePack;

namespace MsgPack
{
    /// <summary>
    /// The packed bytes are held in memory until Flush or Dispose, so the stream sees nothing
    /// before then, whereas MsgPack.Cli's packer writes each item to the stream as it is packed.
    /// </summary>
    public class Packer : IDisposable
    {
        private readonly Stream stream;
        private readonly ArrayBufferWriter<byte> buffer = new ArrayBufferWriter<byte>();

        protected Packer(Stream stream)
        {
            this.stream = stream;
        }

        public static Packer Create(Stream stream)
        {
            return new Packer(stream);
        }

        private Packer Write(WriteAction action)
        {
            var writer = new MessagePackWriter(buffer);
            action(ref writer);
            writer.Flush();
            return this;
        }

        private delegate void WriteAction(ref MessagePackWriter writer);

        public Packer PackNull()
        {
            return Write((ref MessagePackWriter w) => w.WriteNil());
        }

        public Packer PackArrayHeader(int count)
        {
            return Write((ref MessagePackWriter w) => w.WriteArrayHeader(count));
        }

        public Packer PackMapHeader(int count)
        {
            return Write((ref MessagePackWriter w) => w.WriteMapHeader(count));
        }

        public Packer PackString(string value)
        {
            return value == null ? PackNull() : Write((ref MessagePackWriter w) => w.Write(value));
        }

        public Packer PackBinary(byte[] value)
        {
            return value == null ? PackNull() : Write((ref MessagePackWriter w) => w.Write(value));
        }

        public Packer Pack(bool value)
        {
            return Write((ref MessagePackWriter w) => w.Write(value));
        }

        public Packer Pack(long value)
        {
            return Write((ref MessagePackWriter w) => w.Write(value));
        }

        public Packer Pack(ulong value)
        {
            return Write((ref MessagePackWriter w) => w.Write(value));
        }

        public Packer Pack(float value)
        {
            return Write((ref MessagePackWriter w) => w.Write(value));
        }

        public void Flush()
        {
            stream.Write(buffer.WrittenSpan);
            buffer.Clear();
            stream.Flush();
        }

        public void Dispose()
        {
            Flush();
        }
    }
}
