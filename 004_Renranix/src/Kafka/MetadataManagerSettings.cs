/*
 * Holds MetadataManager's bootstrap servers and the client id its requests carry.
 */
namespace Renranix.Kafka
{
    internal class MetadataManagerSettings
    {
        public BootstrapSettings Bootstrap { get; set; }
        public string ClientId { get; set; }
    }
}
