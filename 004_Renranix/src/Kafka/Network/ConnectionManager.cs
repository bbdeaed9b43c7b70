/*
 * Keeps one connection per broker node id. It creates the connection through the factory on first
 * request and replaces it when the cached one is no longer active. Dispose closes every cached
 * connection.
 */
using System.Collections.Generic;
using Renranix.Kafka.Protocol.Metadata;

namespace Renranix.Kafka.Network
{
    internal sealed class ConnectionManager : IConnectionManager
    {
        #region Fields

        private readonly Dictionary<int, IConnection> _connectionsByNodeId = new Dictionary<int, IConnection>();
        private IConnectionFactory _connectionFactory;

        #endregion

        #region Constructors/Destructors

        public ConnectionManager(IConnectionFactory connectionFactory)
        {
            _connectionFactory = connectionFactory;
        }

        #endregion

        public IConnection GetConnection(Broker broker)
        {
            IConnection connection;
            // Keyed by NodeId, not by host and port, so a broker that moves to a new address keeps
            // its cached connection until that connection goes inactive.
            if (!_connectionsByNodeId.TryGetValue(broker.NodeId, out connection) || !connection.IsActive)
            {
                connection = _connectionsByNodeId[broker.NodeId] =
                             _connectionFactory.Create(broker.Host, broker.Port);
            }

            return connection;
        }

        public void Dispose()
        {
            foreach (IConnection connection in _connectionsByNodeId.Values)
            {
                connection.Dispose();
            }
        }
    }
}
