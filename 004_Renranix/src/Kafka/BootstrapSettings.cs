using System.Collections.Generic;

namespace Renranix.Kafka
{
    /// <summary>
    /// Servers asked first for metadata, each as "host" or "host:port".
    /// </summary>
    internal class BootstrapSettings
    {
        public BootstrapSettings()
        {
            Servers = new List<string>();
        }

        public List<string> Servers { get; private set; }

        public BootstrapSettings Clone()
        {
            return new BootstrapSettings { Servers = new List<string>(Servers) };
        }
    }
}
