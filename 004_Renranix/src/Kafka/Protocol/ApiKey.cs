namespace Renranix.Kafka.Protocol
{
    /// <summary>
    /// Kafka API keys of the requests this client sends.
    /// </summary>
    internal enum ApiKey : short
    {
        Produce = 0,
        Metadata = 3
    }
}
