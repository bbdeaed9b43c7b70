/*
 * Holds the body of a produce request: the acks setting, a timeout and the per-topic data. The
 * data is copied into an array.
 */
using System.Collections.Generic;
using System.Linq;
namespace Renranix.Kafka.Protocol.Produce
{
    internal class ProduceRequestMessage
    {
        public ProduceRequestMessage(short requiredAcks, int timeout, IEnumerable<TopicProduceData> data)
        {
            RequiredAcks = requiredAcks;
            Timeout = timeout;
            Data = data.ToArray();
        }
        public short RequiredAcks { get; set; }
        public int Timeout { get; set; }
        public TopicProduceData[] Data { get; set; }
    }
}
