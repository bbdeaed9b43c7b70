/*
 * Holds one broker entry read from a metadata response, in the order node id, host, port, rack.
 */
namespace Renranix.Kafka.Protocol.Metadata
{
    internal class Broker
    {
        public Broker(int nodeId, string host, int port, string rack)
        {
            NodeId = nodeId;
            Host = host;
            Port = port;
            Rack = rack;
        }
        public int NodeId { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Rack { get; set; }
    }
}
