/*
 * Opens TCP sockets for a Kafka broker connection, either directly or through an HTTP proxy
 * tunnel. ConnectionBase calls CreateClient when it first needs a socket. CreateClient picks the
 * direct or proxy path, and both paths use CreateConnectedClient, which connects with a bounded
 * wait derived from the send and receive timeouts. The proxy and timeout setters must run before
 * the first request, because their fields are read only when the socket is created.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Renranix.Kafka.Network
{
    internal class Connection : ConnectionBase
    {
        // if neither of ReceiveTimeout and SendTimeout are set this constant (60 seconds, in milliseconds) will be used for our own implementation of Connect timeout
        private const int FALLBACK_CONNECT_TIMEOUT = 60 * 1000;

        #region Fields

        private string _proxyHost;
        private int _proxyPort;

        /// <summary>
        /// Set only by SetProxy; while it is false, CreateClient ignores the proxy host and port.
        /// </summary>
        private bool _useProxy;

        /// <summary>
        /// The default is 0, which as a TcpClient timeout means no limit; the setters reject
        /// negative values.
        /// </summary>
        private int _sendTimeout;
        private int _receiveTimeout;

        #endregion

        #region Constructors/Destructors

        public Connection(string host, int port) : base(host, port)
        {
        }

        #endregion

        public void SetProxy(string proxyHost, int proxyPort)
        {
            _proxyHost = proxyHost;
            _proxyPort = proxyPort;

            _useProxy = true;
        }

        public void SetSendTimeout(int timeoutMillisec)
        {
            if (timeoutMillisec < 0)
            {
                throw new ArgumentException("The timeout should be greather or equal to 0.", "timeoutMillisec");
            }

            _sendTimeout = timeoutMillisec;
        }

        public void SetReceiveTimeout(int timeoutMillisec)
        {
            if (timeoutMillisec < 0)
            {
                throw new ArgumentException("The timeout should be greather or equal to 0.", "timeoutMillisec");
            }

            _receiveTimeout = timeoutMillisec;
        }

        protected override TcpClient CreateClient(string host, int port)
        {
            if (!_useProxy)
            {
                return CreateConnectedClient(host, port);
            }

            var proxyClient = CreateConnectedClient(_proxyHost, _proxyPort);

            try
            {
                // Asks the proxy to open a raw tunnel to the broker, so that after a 200 reply the
                // same stream carries Kafka bytes unchanged.
                const string connectCommand = "CONNECT {0}:{1} HTTP/1.1\r\n\r\n";
                var contentBytes = Encoding.ASCII.GetBytes(string.Format(connectCommand, host, port));

                proxyClient.GetStream().Write(contentBytes, 0, contentBytes.Length);
                proxyClient.GetStream().Flush();

                var streamReader = new StreamReader(proxyClient.GetStream());

                var response = streamReader.ReadLine();
                // Matches only status 200 on HTTP/1.x; any other status line falls through to the
                // ConnectionException. The loop body either returns or throws, so it runs at most
                // once.
                while (Regex.IsMatch(response, "^HTTP/1\\.\\d 200"))
                {
                    // Skips the remaining response headers up to the blank line so later reads
                    // start at broker data. A proxy that closes before that line ends the stream,
                    // which fails the connect with the ConnectionException below.
                    while ((streamReader.ReadLine() ?? throw new EndOfStreamException()) != string.Empty)
                    {
                    }
                    return proxyClient;
                }

                throw new ConnectionException(string.Format("Couldn't establish a socket connection through the proxy server to {0}:{1}.", host, port));
            }
            catch (Exception ex)
            {
                proxyClient.Close();

                // A ConnectionException raised in the try keeps its message, and any other
                // failure, such as a socket or stream error, is wrapped; in both cases the proxy
                // socket is closed first.
                if (ex is ConnectionException)
                {
                    throw;
                }

                throw new ConnectionException("Couldn't connect to the proxy server.",
                                              ex.InnerException == null ? ex : ex.InnerException);
            }
        }

        private TcpClient CreateConnectedClient(string host, int port)
        {
            var client = new TcpClient();

            client.SendTimeout = _sendTimeout;
            client.ReceiveTimeout = _receiveTimeout;

            try
            {
                var connectResult = client.BeginConnect(host, port, null, null);

                int connectTimeout;

                // Worked values: both timeouts 0 gives 60000 ms; send 5000 with receive 0 gives
                // 5000; send 10000 with receive 30000 gives their mean, 20000.
                if (_sendTimeout == 0 && _receiveTimeout == 0)
                {
                    connectTimeout = FALLBACK_CONNECT_TIMEOUT;
                }
                else if (_receiveTimeout == 0)
                {
                    connectTimeout = _sendTimeout;
                }
                else if (_sendTimeout == 0)
                {
                    connectTimeout = _receiveTimeout;
                }
                else
                {
                    connectTimeout = (_sendTimeout + _receiveTimeout) / 2;
                }

                // Waits for the asynchronous connect for up to the chosen timeout, because
                // TcpClient.Connect takes no timeout of its own.
                var isSuccess = connectResult.AsyncWaitHandle.WaitOne(connectTimeout);
                if (!isSuccess)
                {
                    throw new ConnectionException(string.Format("Couldn't establish a connection to {0}:{1}.", host, port));
                }

                // EndConnect completes the connect and rethrows a failure such as a refused
                // connection.
                client.EndConnect(connectResult);
            }
            catch (Exception)
            {
                // Closes the half-made client on timeout or connect failure so the socket is not
                // left open, then rethrows unchanged.
                client.Close();
                throw;
            }

            return client;
        }
    }
}
