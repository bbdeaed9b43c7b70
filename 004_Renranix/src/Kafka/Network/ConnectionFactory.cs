/*
 * Builds a new Connection for each broker endpoint, copying the current SendTimeout and
 * ReceiveTimeout, plus the proxy address when the proxy constructor was used. Changing the timeout
 * properties affects only connections created afterwards.
 */
namespace Renranix.Kafka.Network
{
    internal sealed class ConnectionFactory : IConnectionFactory
    {
        #region Fields

        private string _proxyHost;
        private int _proxyPort;

        private bool _useProxy;

        #endregion

        #region Constructors/Destructors

        public ConnectionFactory()
        {
        }

        public ConnectionFactory(string proxyHost, int proxyPort)
        {
            _proxyHost = proxyHost;
            _proxyPort = proxyPort;

            _useProxy = true;
        }

        #endregion

        /// <summary>
        /// In milliseconds, default 0; a negative value makes Create throw ArgumentException from
        /// the connection setter.
        /// </summary>
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }


        public IConnection Create(string host, int port)
        {
            var connection = new Connection(host, port);

            connection.SetSendTimeout(SendTimeout);
            connection.SetReceiveTimeout(ReceiveTimeout);

            if (_useProxy)
            {
                connection.SetProxy(_proxyHost, _proxyPort);
            }

            return connection;
        }
    }
}
