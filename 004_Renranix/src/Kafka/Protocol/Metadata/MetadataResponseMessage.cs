/*
 * Holds a decoded metadata response: the brokers, the controller id and one metadata entry per
 * topic.
 */
namespace Renranix.Kafka.Protocol.Metadata
{
    internal class MetadataResponseMessage
    {
        public MetadataResponseMessage(Broker[] brokers, int controllerId, TopicMetadata[] topicMetadata)
        {
            Brokers = brokers;
            ControllerId = controllerId;
            TopicMetadata = topicMetadata;
        }
        public Broker[] Brokers { get; set; }
        public int ControllerId { get; set; }
        public TopicMetadata[] TopicMetadata { get; set; }
    }
}
