/*
 * Opens a connection to a host and port for the caller to dispose.
 */
namespace Renranix.Kafka.Network
{
    internal interface IConnectionFactory
    {
        IConnection Create(string host, int port);
    }
}
