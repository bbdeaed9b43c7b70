// Stand-in for MsgPack.Cli's Unpacker: reads MessagePack item by item through the MessagePack
// package's MessagePackReader. Read() moves to the next item: a scalar lands in LastReadData, an
// array or map header sets IsArrayHeader/IsMapHeader and ItemsCount and leaves its items to follow.
using System;
using System.Buffers;
using System.IO;
using MessagePack;

namespace MsgPack
{
    public class Unpacker : IDisposable
    {
        private readonly ReadOnlyMemory<byte> data;
        private int position;

        protected Unpacker(ReadOnlyMemory<byte> data)
        {
            this.data = data;
        }

        public static Unpacker Create(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return new Unpacker(copy.ToArray());
        }

        public MessagePackObject LastReadData { get; private set; }

        public bool IsArrayHeader { get; private set; }

        public bool IsMapHeader { get; private set; }

        public bool IsCollectionHeader
        {
            get { return IsArrayHeader || IsMapHeader; }
        }

        public long ItemsCount { get; private set; }

        public bool Read()
        {
            IsArrayHeader = false;
            IsMapHeader = false;
            ItemsCount = 0;
            LastReadData = MessagePackObject.Nil;
            if (position >= data.Length)
            {
                return false;
            }

            var reader = new MessagePackReader(data.Slice(position));
            switch (reader.NextMessagePackType)
            {
                case MessagePackType.Array:
                    IsArrayHeader = true;
                    ItemsCount = reader.ReadArrayHeader();
                    LastReadData = new MessagePackObject(ItemsCount);
                    break;
                case MessagePackType.Map:
                    IsMapHeader = true;
                    ItemsCount = reader.ReadMapHeader();
                    LastReadData = new MessagePackObject(ItemsCount);
                    break;
                case MessagePackType.Nil:
                    reader.ReadNil();
                    break;
                case MessagePackType.Boolean:
                    LastReadData = new MessagePackObject(reader.ReadBoolean());
                    break;
                case MessagePackType.Integer:
                    LastReadData = reader.NextCode == MessagePackCode.UInt64
                        ? new MessagePackObject(reader.ReadUInt64())
                        : new MessagePackObject(reader.ReadInt64());
                    break;
                case MessagePackType.Float:
                    LastReadData = reader.NextCode == MessagePackCode.Float32
                        ? new MessagePackObject(reader.ReadSingle())
                        : new MessagePackObject(reader.ReadDouble());
                    break;
                case MessagePackType.String:
                    LastReadData = new MessagePackObject(reader.ReadString());
                    break;
                case MessagePackType.Binary:
                    LastReadData = new MessagePackObject(reader.ReadBytes().Value.ToArray());
                    break;
                default:
                    throw new SerializationException("Unsupported MessagePack type " + reader.NextMessagePackType + ".");
            }

            position += (int)reader.Consumed;
            return true;
        }

        /// <summary>
        /// Skips the next item with everything it holds.
        /// </summary>
        public void Skip()
        {
            var reader = new MessagePackReader(data.Slice(position));
            reader.Skip();
            position += (int)reader.Consumed;
        }

        public void Dispose()
        {
        }
    }
}
