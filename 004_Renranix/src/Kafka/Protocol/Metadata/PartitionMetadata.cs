/*
 * Holds the decoded metadata for one partition. The parameterless constructor leaves every field
 * at its default value. The other constructor takes the fields in the order ContractSerializer
 * reads them.
 */
namespace Renranix.Kafka.Protocol.Metadata
{
    internal class PartitionMetadata
    {
        public PartitionMetadata()
        {
        }
        public PartitionMetadata(short partitionErrorCode, int partitionId, int leader, int[] replicas, int[] isr)
        {
            PartitionErrorCode = partitionErrorCode;
            PartitionId = partitionId;
            Leader = leader;
            Replicas = replicas;
            Isr = isr;
        }

        public short PartitionErrorCode { get; set; }
        public int PartitionId { get; set; }
        public int Leader { get; set; }
        public int[] Replicas { get; set; }
        public int[] Isr { get; set; }
    }
}
