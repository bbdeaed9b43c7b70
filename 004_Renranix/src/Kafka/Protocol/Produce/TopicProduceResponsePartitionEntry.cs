/*
 * Holds one partition's result from a produce response: the partition id, the error code, the
 * offset and the timestamp.
 */
namespace Renranix.Kafka.Protocol.Produce
{
    internal class TopicProduceResponsePartitionEntry
    {
        public TopicProduceResponsePartitionEntry(int partitionId, short errorCode, long offset, long timestamp)
        {
            PartitionId = partitionId;
            ErrorCode = errorCode;
            Offset = offset;
            Timestamp = timestamp;
        }
        public int PartitionId { get; set; }
        public short ErrorCode { get; set; }
        public long Offset { get; set; }
        public long Timestamp { get; set; }
    }
}
