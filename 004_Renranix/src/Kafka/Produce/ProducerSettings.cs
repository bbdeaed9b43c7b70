/*
 * Holds the settings a producer runs with and copies them through Clone. The constructor sets
 * non-zero defaults: Timeout 30000, Acks 1, BatchSize 16384 and MetadataMaxAge 300000. ClientId
 * stays null and Retries stays 0 unless a caller sets them.
 */
using System;
namespace Renranix.Kafka.Produce
{
    internal class ProducerSettings : ICloneable
    {
        public ProducerSettings()
        {
            Bootstrap = new BootstrapSettings();
            Timeout = 30*1000;
            Acks = 1;
            BatchSize = 16384;
            MetadataMaxAge = 300*1000;
        }
        public BootstrapSettings Bootstrap { get; set; }
        public string ClientId { get; set; }
        public int Timeout { get; set; }
        public int Retries { get; set; }
        public short Acks { get; set; }
        public int BatchSize { get; set; }
        public int MetadataMaxAge { get; set; }
        public object Clone()
        {
            // Every field is copied across, but Bootstrap goes through its own Clone call instead
            // of sharing the same reference with the copy.
            return new ProducerSettings
            {
                Bootstrap = Bootstrap.Clone(),
                ClientId = ClientId,
                Timeout = Timeout,
                Acks = Acks,
                Retries = Retries,
                BatchSize = BatchSize,
                MetadataMaxAge = MetadataMaxAge
            };
        }
    }
}
