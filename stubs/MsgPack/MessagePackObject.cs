// Stand-in for MsgPack.Cli's MessagePackObject: one scalar read from the stream (nil, boolean,
// integer, float, string or binary).
using System;
using System.Globalization;
using System.Text;

namespace MsgPack
{
    public struct MessagePackObject
    {
        private readonly object value;

        public MessagePackObject(object value)
        {
            this.value = value;
        }

        public static readonly MessagePackObject Nil = new MessagePackObject(null);

        public bool IsNil
        {
            get { return value == null; }
        }

        public bool AsBoolean()
        {
            return (bool)Expect(typeof(bool));
        }

        public long AsInt64()
        {
            return Convert.ToInt64(Expect(typeof(long)), CultureInfo.InvariantCulture);
        }

        public ulong AsUInt64()
        {
            return Convert.ToUInt64(Expect(typeof(ulong)), CultureInfo.InvariantCulture);
        }

        public float AsSingle()
        {
            return Convert.ToSingle(Expect(typeof(float)), CultureInfo.InvariantCulture);
        }

        public string AsString()
        {
            var bytes = value as byte[];
            return bytes != null ? Encoding.UTF8.GetString(bytes) : (string)Expect(typeof(string));
        }

        public byte[] AsBinary()
        {
            var text = value as string;
            return text != null ? Encoding.UTF8.GetBytes(text) : (byte[])Expect(typeof(byte[]));
        }

        private object Expect(Type type)
        {
            bool numeric = value is long || value is ulong || value is float || value is double;
            bool wanted = type == typeof(bool) ? value is bool
                : type == typeof(string) ? value is string
                : type == typeof(byte[]) ? value is byte[]
                : type == typeof(float) ? numeric
                : value is long || value is ulong;
            if (!wanted)
            {
                // A mismatch throws SerializationException here, where MsgPack.Cli's As methods
                // throw InvalidOperationException.
                throw new SerializationException(string.Format("Cannot read {0} as {1}.", value == null ? "nil" : value.GetType().Name, type.Name));
            }
            return value;
        }
    }
}
