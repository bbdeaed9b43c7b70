namespace Renranix.Kafka.ThirdParty
{
    /// <summary>
    /// Outside code: CRC-32 from the Crc32.NET package (static Compute, big-endian ComputeHash).
    /// </summary>
    internal class Crc32 : Force.Crc32.Crc32Algorithm
    {
    }
}
