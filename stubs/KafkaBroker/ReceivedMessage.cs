// Stand-in for a Kafka broker (see Broker.cs): one message the broker kept.
namespace KafkaBroker
{
    public class ReceivedMessage
    {
        public string Topic { get; set; }
        public long Offset { get; set; }
        /// <summary>
        /// Number of the produce request that carried the message, counted from 1.
        /// </summary>
        public int Request { get; set; }
        public byte[] Key { get; set; }
        public byte[] Value { get; set; }
    }
}
