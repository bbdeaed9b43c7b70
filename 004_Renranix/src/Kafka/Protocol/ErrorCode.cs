/*
 * Backed by short like the wire field, so a response code compares after a (short) cast; codes not
 * listed remain valid unnamed values.
 */
namespace Renranix.Kafka.Protocol
{
    /// <summary>
    /// Kafka error codes that ErrorSet refers to.
    /// </summary>
    internal enum ErrorCode : short
    {
        /// <summary>
        /// Only this code lets MetadataManager cache a topic.
        /// </summary>
        NoError = 0,
        CorruptMessage = 2,
        UnknownTopicOrPartition = 3,
        LeaderNotAvailable = 5,
        NotLeaderForPartition = 6,
        RequestTimedOut = 7,
        ReplicaNotAvailable = 9,
        GroupLoadInProgress = 14,
        GroupCoordinatorNotAvailable = 15,
        NotCoordinatorForGroup = 16,
        NotEnoughReplicas = 19,
        NotEnoughReplicasAfterAppend = 20
    }
}
