/*
 * Holds one topic's section of a produce response. The partition entries are copied into an array.
 */
using System.Collections.Generic;
using System.Linq;
namespace Renranix.Kafka.Protocol.Produce
{
    internal class TopicProduceResponseEntry
    {
        public TopicProduceResponseEntry(string topicName, IEnumerable<TopicProduceResponsePartitionEntry> partitions)
        {
            TopicName = topicName;
            Partitions = partitions.ToArray();
        }
        public string TopicName { get; set; }
        public TopicProduceResponsePartitionEntry[] Partitions { get; set; }
    }
}
