/*
 * Builds the payload for one partition by serializing each appended message and writing it into a
 * single growing ByteWriter.
 */
using Renranix.Kafka.Protocol.Serialization;
namespace Renranix.Kafka.Protocol
{
    internal class MessageSet
    {
        private ByteWriter _byteWriter = new ByteWriter();

        /// <summary>
        /// Starts at 0 and goes up by one per Append, so the messages get offsets 0, 1, 2 and so
        /// on, and it always equals _count.
        /// </summary>
        private long _offset;
        private int _count;

        /// <summary>
        /// 12 is the 8-byte offset plus the 4-byte size that Append writes before each serialized
        /// message.
        /// </summary>
        public const int OverheadPerMessage = 12;

        public int Size
        {
            get { return _byteWriter.Length; }
        }

        public int Count
        {
            get { return _count; }
        }

        public void Append(Message message)
        {
            var messageBytes = MessageSerializer.Serialize(message);

            _byteWriter.Append(PrimitivesConverter.ConvertInt64(_offset));
            _byteWriter.Append(PrimitivesConverter.ConvertInt32(messageBytes.Length));
            _byteWriter.Append(messageBytes);

            _offset++;
            _count++;
        }

        /// <summary>
        /// Returns the same writer that Append keeps adding to, not a snapshot of it.
        /// </summary>
        public ByteWriter GetWriter()
        {
            return _byteWriter;
        }
    }
}
