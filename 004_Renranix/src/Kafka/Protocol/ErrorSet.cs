namespace Renranix.Kafka.Protocol
{
    internal static class ErrorSet
    {
        /// <summary>
        /// Broker error codes that justify resending the same request.
        /// </summary>
        public static short[] Retriable = {2, 3, 5, 6, 7, 14, 15, 16, 19, 20};
        /// <summary>
        /// Codes in this set are not treated as failures.
        /// </summary>
        public static short[] Ignored = {9};
        /// <summary>
        /// Codes meaning cached metadata is out of date and should be refreshed before retrying.
        /// </summary>
        public static short[] StaleMetadata = {3, 5, 6};
    }
}
