/*
 * Carries one record's timestamp, key and value; the serializer accepts a null key or value.
 */
namespace Renranix.Kafka.Protocol
{
    internal class Message
    {
        public Message(long timestamp, byte[] key, byte[] value)
        {
            Timestamp = timestamp;
            Key = key;
            Value = value;
        }
        public long Timestamp { get; set; }
        public byte[] Key { get; set; }
        public byte[] Value { get; set; }
    }
}
