/*
 * Pairs a topic name with the partitions to produce to. The partition sequence is copied into an
 * array.
 */
using System.Collections.Generic;
using System.Linq;
namespace Renranix.Kafka.Protocol.Produce
{
    internal class TopicProduceData
    {
        public TopicProduceData(string topicName, IEnumerable<TopicProducePartitionData> partitionData)
        {
            TopicName = topicName;
            PartitionData = partitionData.ToArray();
        }
        public string TopicName { get; set; }
        public TopicProducePartitionData[] PartitionData { get; set; }
    }
}
