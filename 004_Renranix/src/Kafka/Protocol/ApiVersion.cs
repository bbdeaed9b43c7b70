namespace Renranix.Kafka.Protocol
{
    /// <summary>
    /// Versions matching the layouts the serializers write and read: Produce v2 (timestamped
    /// messages, throttle time in the response) and Metadata v1 (rack, controller id, internal flag).
    /// </summary>
    internal enum ApiVersion : short
    {
        Produce = 2,
        Metadata = 1
    }
}
