/*
 * Groups protocol error codes into three lookup sets, each stored as an array of short values so
 * they can be compared directly with error codes read off the wire.
 */
namespace Renranix.Kafka.Protocol
{
    internal static class ErrorSet
    {
        /// <summary>
        /// Codes listed here are the ones the set treats as retriable.
        /// </summary>
        public static short[] Retriable =
        {
            (short)ErrorCode.CorruptMessage, (short)ErrorCode.UnknownTopicOrPartition,
            (short)ErrorCode.LeaderNotAvailable, (short)ErrorCode.NotLeaderForPartition,
            (short)ErrorCode.RequestTimedOut, (short)ErrorCode.GroupLoadInProgress,
            (short)ErrorCode.GroupCoordinatorNotAvailable, (short)ErrorCode.NotCoordinatorForGroup,
            (short)ErrorCode.NotEnoughReplicas, (short)ErrorCode.NotEnoughReplicasAfterAppend
        };
        /// <summary>
        /// Holds the one code treated as ignorable.
        /// </summary>
        public static short[] Ignored = {(short)ErrorCode.ReplicaNotAvailable};
        /// <summary>
        /// All three codes listed here also appear in Retriable.
        /// </summary>
        public static short[] StaleMetadata =
        {
            (short)ErrorCode.UnknownTopicOrPartition, (short)ErrorCode.LeaderNotAvailable,
            (short)ErrorCode.NotLeaderForPartition
        };
    }
}
