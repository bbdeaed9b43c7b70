/*
 * Carries Kafka metadata and produce requests over one lazily opened TCP socket. Each Send
 * serializes the request and writes it, then reads a response framed by a 4-byte big-endian length
 * and hands the body to the deserializer; produce requests with zero required acks skip the read.
 * The socket comes from the subclass's CreateClient on first use and is closed on any I/O error,
 * which surfaces as a ConnectionException. The Begin/End pairs run the same synchronous Send on
 * the thread pool and return its result or its original exception.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Renranix.Kafka.Protocol;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;
using Renranix.Kafka.Protocol.Serialization;

namespace Renranix.Kafka.Network
{
    internal abstract class ConnectionBase : IConnection
    {
        #region Fields

        private readonly string _host;
        private readonly int _port;

        /// <summary>
        /// Null until the first send. GetClient creates it, and the error paths close it.
        /// </summary>
        private TcpClient _client;

        private readonly SendMetadataDelegate _sendMetadataDelegate;
        private readonly SendProduceDelegate _sendProduceDelegate;

        #endregion

        #region Constructors/Destructors

        public ConnectionBase(string host, int port)
        {
            _client = null;
            _host = host;
            _port = port;

            // Method-group conversion picks the Send overload that matches each delegate's
            // signature, so the Begin methods run the synchronous Send.
            _sendMetadataDelegate = Send;
            _sendProduceDelegate = Send;
        }

        #endregion

        public bool IsActive
        {
            // True only once a socket exists and reports itself connected, so a connection that
            // has never been used is inactive.
            get { return _client != null && _client.Client != null && _client.Connected; }
        }

        public Response<MetadataResponseMessage> Send(Request<MetadataRequestMessage> metadataRequest)
        {
            var bytes = RequestSerializer.Serialize(metadataRequest);
            using (var reader = SendAndRead(bytes))
            {
                return ResponseDeserializer.DeserialiseMetadataResponse(reader);
            }
        }

        public IAsyncResult BeginSend(Request<MetadataRequestMessage> metadataRequest, AsyncCallback callback,
                                      object state)
        {
            return BeginInvoke(() => _sendMetadataDelegate(metadataRequest), callback, state);
        }

        public Response<MetadataResponseMessage> EndSendMetadataRequest(IAsyncResult asyncResult)
        {
            return EndInvoke<Response<MetadataResponseMessage>>(asyncResult);
        }


        public Response<ProduceResponseMessage> Send(Request<ProduceRequestMessage> produceRequest)
        {
            var bytes = RequestSerializer.Serialize(produceRequest);

            // With zero required acks the broker sends no reply, so only the request is written
            // and null is returned.
            if (produceRequest.Message.RequiredAcks == 0)
            {
                Send(bytes);
                return null;
            }

            using (var reader = SendAndRead(bytes))
            {
                return ResponseDeserializer.DeserializeProduceResponse(reader);
            }
        }

        public IAsyncResult BeginSend(Request<ProduceRequestMessage> produceRequest, AsyncCallback callback,
                                      object state)
        {
            return BeginInvoke(() => _sendProduceDelegate(produceRequest), callback, state);
        }

        public Response<ProduceResponseMessage> EndSendProduceRequest(IAsyncResult asyncResult)
        {
            return EndInvoke<Response<ProduceResponseMessage>>(asyncResult);
        }

        private BinaryReader SendAndRead(byte[] bytes)
        {
            try
            {
                // Requests and replies share one stream with no locking here, so each call expects
                // the next frame on the stream to be its own reply.
                Send(bytes);

                var networkStream = GetClient().GetStream();

                bytes = new byte[4];
                // Reads the 4-byte size prefix; for example, bytes 00 00 01 2C give a body length
                // of 300.
                var offset = Utils.ReadSocket(networkStream, bytes, 0, 4);
                if (offset != bytes.Length)
                {
                    throw new ConnectionException(string.Format("There were read less bytes than expected. Expected: {0}. Actually read: {1}",
                                                                bytes.Length, offset));
                }

                var length = PrimitivesConverter.ToInt32(bytes, 0);
                if (length < 0)
                {
                    throw new ConnectionException(string.Format("Length of the response has wrong value: {0}", length));
                }

                bytes = ReadResponseBody(networkStream, length);

                return Utils.CreateReader(bytes);
            }
            catch (ConnectionException)
            {
                if (_client != null)
                {
                    _client.Close();
                }

                throw;
            }
            catch (Exception ex)
            {
                if (_client != null)
                {
                    _client.Close();
                }

                throw new ConnectionException("Error while sending the data.",
                                              ex.InnerException == null ? ex : ex.InnerException);
            }
        }

        /// <summary>
        /// Reads exactly length bytes in chunks of at most 81920, so the buffer stays small while
        /// the body grows. For 200000 bytes the reads ask for 81920, 81920 and 36160; a length of 0
        /// skips the loop and yields an empty array.
        /// </summary>
        private static byte[] ReadResponseBody(NetworkStream networkStream, int length)
        {
            const int chunkSize = 81920;
            var chunk = new byte[Math.Min(length, chunkSize)];

            using (var body = new MemoryStream(chunk.Length))
            {
                var total = 0;
                while (total < length)
                {
                    var count = Math.Min(chunk.Length, length - total);
                    var read = Utils.ReadSocket(networkStream, chunk, 0, count);
                    if (read > 0)
                    {
                        body.Write(chunk, 0, read);
                        total += read;
                    }

                    // A short read from Utils.ReadSocket ends the loop, and the total check below
                    // turns it into a ConnectionException.
                    if (read != count)
                    {
                        break;
                    }
                }

                if (total != length)
                {
                    throw new ConnectionException(string.Format("There were read less bytes than expected. Expected: {0}. Actually read: {1}",
                                                                length, total));
                }

                return body.ToArray();
            }
        }

        private void Send(byte[] bytes)
        {
            try
            {
                // Opens the socket through CreateClient on first use, so connect errors also land
                // in the catch below.
                GetClient().GetStream().Write(bytes, 0,
                                              bytes.Length);
            }
            catch (Exception ex)
            {
                if (_client != null)
                {
                    _client.Close();
                }

                throw new ConnectionException("Error while sending the data.",
                                              ex.InnerException == null ? ex : ex.InnerException);
            }
        }

        /// <summary>
        /// Called by GetClient only while no socket is stored; implementations return a client that
        /// is already connected.
        /// </summary>
        protected abstract TcpClient CreateClient(string host, int port);

        private TcpClient GetClient()
        {
            if (_client == null)
            {
                _client = CreateClient(_host, _port);
            }

            return _client;
        }

        public void Dispose()
        {
            if (_client != null)
            {
                _client.Close();
            }
        }

        /// <summary>
        /// Runs the work on the thread pool as Delegate.BeginInvoke did (not supported on .NET Core)
        /// and calls back once it is done.
        /// </summary>
        private static IAsyncResult BeginInvoke<T>(Func<T> work, AsyncCallback callback, object state)
        {
            // Passing state makes the task's AsyncState equal to the caller's state. The task
            // itself is the IAsyncResult given to the callback and to EndInvoke.
            var task = Task.Factory.StartNew(s => work(), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        /// <summary>
        /// Waits for the work and rethrows its exception as it was thrown, like EndInvoke.
        /// </summary>
        private static T EndInvoke<T>(IAsyncResult asyncResult)
        {
            // The cast requires the IAsyncResult returned by the matching BeginSend, because the
            // metadata and produce End methods each expect their own result type.
            return ((Task<T>)asyncResult).GetAwaiter().GetResult();
        }

        #region Nested Types

        private delegate Response<MetadataResponseMessage> SendMetadataDelegate(Request<MetadataRequestMessage> request);

        private delegate Response<ProduceResponseMessage> SendProduceDelegate(Request<ProduceRequestMessage> request);

        #endregion
    }
}
