/*
 * Ties a partition id to the MessageSet whose bytes will be sent to that partition.
 */
namespace Renranix.Kafka.Protocol.Produce
{
    internal class TopicProducePartitionData
    {
        public TopicProducePartitionData(int partitionId, MessageSet messageSet)
        {
            PartitionId = partitionId;
            MessageSet = messageSet;
        }
        public int PartitionId { get; set; }
        public MessageSet MessageSet { get; set; }
    }
}
