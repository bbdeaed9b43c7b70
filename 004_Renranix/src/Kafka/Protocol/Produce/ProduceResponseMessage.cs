/*
 * Holds a decoded produce response: the per-topic entries and the throttle time. Entries are
 * copied into an array.
 */
using System.Collections.Generic;
using System.Linq;
namespace Renranix.Kafka.Protocol.Produce
{
    internal class ProduceResponseMessage
    {
        public ProduceResponseMessage(IEnumerable<TopicProduceResponseEntry> entries, int throttleTime)
        {
            Entries = entries.ToArray();
            ThrottleTime = throttleTime;
        }
        public TopicProduceResponseEntry[] Entries { get; set; }
        public int ThrottleTime { get; set; }
    }
}
