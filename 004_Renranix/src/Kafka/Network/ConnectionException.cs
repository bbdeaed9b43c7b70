/*
 * Exception used by the network layer for failed connects, failed proxy tunnels, and short or
 * invalid reads and writes.
 */
using System;

namespace Renranix.Kafka.Network
{
    internal class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message)
        {
        }

        public ConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
