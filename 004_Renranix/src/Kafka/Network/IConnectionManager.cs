/*
 * Gives out a connection for a broker and is itself disposable.
 */
using System;
using Renranix.Kafka.Protocol.Metadata;

namespace Renranix.Kafka.Network
{
    internal interface IConnectionManager : IDisposable
    {
        IConnection GetConnection(Broker broker);
    }
}
