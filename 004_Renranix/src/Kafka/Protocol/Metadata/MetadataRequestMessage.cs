/*
 * Lists the topic names that a metadata request asks about.
 */
namespace Renranix.Kafka.Protocol.Metadata
{
    internal class MetadataRequestMessage
    {
        public string[] TopicNames { get; set; }
    }
}
