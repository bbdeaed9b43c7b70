/*
 * Holds one topic's decoded metadata and stamps it with the UTC time at which the object was
 * built. Created can only be set inside the class.
 */
using System;
namespace Renranix.Kafka.Protocol.Metadata
{
    internal class TopicMetadata
    {
        public TopicMetadata(short topicErrorCode, string topicName, bool isInternal, PartitionMetadata[] partitionMetadata)
        {
            TopicErrorCode = topicErrorCode;
            TopicName = topicName;
            IsInternal = isInternal;
            PartitionMetadata = partitionMetadata;
            // Records when this instance was built, which for a deserialized entry is the moment
            // the response was read.
            Created = DateTime.UtcNow;
        }
        public short TopicErrorCode { get; set; }
        public string TopicName { get; set; }
        public bool IsInternal { get; set; }
        public PartitionMetadata[] PartitionMetadata { get; set; }
        public DateTime Created { get; private set; }
    }
}
