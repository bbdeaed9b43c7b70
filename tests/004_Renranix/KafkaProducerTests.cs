/*
 * Tests the SDK's Kafka producer against an in-process Broker that is made for each test and
 * stopped in Dispose. Sends use the Begin/End asynchronous pattern. End waits up to 10 s on the
 * wait handle before calling EndSend, so a send that never completes fails the test instead of
 * blocking it. The cases cover message contents, batching of messages written while a request is
 * in flight, a broker that is down, a listener that is slow to accept, a proxy that closes early,
 * and retries after a partition error. The evidence is the broker's recorded messages and its
 * count of metadata requests.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using KafkaBroker;
using Renranix.Kafka;
using Renranix.Kafka.Network;
using Renranix.Kafka.Produce;
using Renranix.StatApi.Client;
using Xunit;

namespace Tests.Renranix
{
    public class KafkaProducerTests : IDisposable
    {
        private readonly Broker _broker = new Broker(0).Start();

        public void Dispose()
        {
            _broker.Stop();
        }

        private IProducer CreateProducer(int retries = 0)
        {
            var settings = new ProducerSettings { ClientId = "tests", Retries = retries };
            settings.Bootstrap.Servers.Add("127.0.0.1:" + _broker.Port);
            // Send and receive timeouts of 5000 are set on this factory; the slow-accept test
            // builds its own factory without them.
            return new ProducerFactory(settings) { SendTimeout = 5000, ReceiveTimeout = 5000 }.Create();
        }

        private static ProduceResult End(IProducer producer, IAsyncResult asyncResult)
        {
            Assert.True(asyncResult.AsyncWaitHandle.WaitOne(10000), "the send hangs");
            return producer.EndSend(asyncResult);
        }

        private static byte[] Bytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        [Theory]
        [InlineData("key")]
        [InlineData(null)]
        public void SentMessageArrivesWithKeyValueAndValidCrc(string key)
        {
            var producer = CreateProducer();
            // Raw bytes rather than text, so the value check compares the exact bytes.
            var value = new byte[] { 0x81, 0xA1, 0x61, 0x01 };
            var callbackDone = new ManualResetEventSlim();
            ProduceResult result = null;
            object state = null;

            producer.BeginSend("viewability", key == null ? null : Bytes(key), value, ar =>
            {
                // The callback receives the state passed last to BeginSend and calls EndSend
                // itself; the test waits on the event until it has run.
                state = ar.AsyncState;
                result = producer.EndSend(ar);
                callbackDone.Set();
            }, "state");

            Assert.True(callbackDone.Wait(10000));
            Assert.True(result.Succeeded);
            Assert.Equal("state", state);
            // The broker keeps only messages whose CRC-32, magic byte and attributes check out.
            var message = Assert.Single(_broker.Messages);
            Assert.Equal("viewability", message.Topic);
            // A null key arrives as null, not as an empty array.
            Assert.Equal(key == null ? null : Bytes(key), message.Key);
            Assert.Equal(value, message.Value);
        }

        [Fact]
        public void MessagesWrittenDuringASendGoInOneBatchAndMetadataIsAskedOnce()
        {
            var producer = CreateProducer();
            // With the gate reset, the broker has recorded v0, and the test makes sends 1 to 3
            // before it sets the gate again.
            _broker.Gate.Reset();
            var sends = new[] { producer.BeginSend("engagement", Bytes("k0"), Bytes("v0"), null, null) };
            Assert.True(SpinWait.SpinUntil(() => { lock (_broker.Messages) return _broker.Messages.Count == 1; }, 10000));

            sends = sends.Concat(Enumerable.Range(1, 3).Select(i => producer.BeginSend("engagement", Bytes("k" + i), Bytes("v" + i), null, null))).ToArray();
            _broker.Gate.Set();

            Assert.All(sends, ar => Assert.True(End(producer, ar).Succeeded));
            Assert.Equal(new[] { "v0", "v1", "v2", "v3" }, _broker.Messages.Select(m => Encoding.UTF8.GetString(m.Value)));
            // Request numbers 1, 2, 2, 2 mean v0 went in the first produce request and v1 to v3
            // together in the second, while offsets still run from 0 to 3.
            Assert.Equal(new[] { 1, 2, 2, 2 }, _broker.Messages.Select(m => m.Request));
            Assert.Equal(new long[] { 0, 1, 2, 3 }, _broker.Messages.Select(m => m.Offset));
            // One metadata request serves all four sends.
            Assert.Equal(1, _broker.MetadataRequests);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BrokerThatIsDownEndsInConnectionException(bool metadataKnown)
        {
            var producer = CreateProducer();
            if (metadataKnown)
            {
                // With metadataKnown, a first send succeeds, so the producer already holds
                // metadata when the broker stops.
                Assert.True(End(producer, producer.BeginSend("viewability", Bytes("k"), Bytes("v"), null, null)).Succeeded);
            }
            _broker.Stop();

            var result = End(producer, producer.BeginSend("viewability", Bytes("k"), Bytes("v"), null, null));

            // Either way, the failure comes back in the result as a ConnectionException instead of
            // being thrown from EndSend.
            Assert.False(result.Succeeded);
            Assert.IsType<ConnectionException>(result.Exception);
        }

        [Fact]
        public void ConnectWithoutTimeoutsWaitsForABrokerSlowToAccept()
        {
            // Its backlog full, the listener drops the first connect attempt; the next comes about 1 s later.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start(1);
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // These two clients connect before the producer does and take up the listener's queue.
            var queued = new[] { new TcpClient("127.0.0.1", port), new TcpClient("127.0.0.1", port) };
            var settings = new ProducerSettings { ClientId = "tests" };
            settings.Bootstrap.Servers.Add("127.0.0.1:" + port);
            var producer = new ProducerFactory(settings).Create();

            var sent = producer.BeginSend("viewability", Bytes("k"), Bytes("v"), null, null);
            // After half a second both queued clients are accepted, which makes room for the
            // producer's next attempt.
            Thread.Sleep(500);
            listener.AcceptTcpClient();
            listener.AcceptTcpClient();
            // The metadata request is relayed to the broker, which names itself for the produce request.
            Task.Run(() =>
            {
                // The third connection accepted is the producer's. Bytes go both ways to the real
                // broker, one direction with CopyToAsync and the other on this task.
                var client = listener.AcceptTcpClient().GetStream();
                var broker = new TcpClient("127.0.0.1", _broker.Port).GetStream();
                client.CopyToAsync(broker);
                broker.CopyTo(client);
            });

            Assert.True(End(producer, sent).Succeeded);
            listener.Stop();
        }

        [Fact]
        public void ProxyThatClosesBeforeTheHeadersEndFailsTheSend()
        {
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Task.Run(() =>
            {
                using (var client = proxy.AcceptTcpClient())
                {
                    // The proxy reads one request line, writes only the status line without the
                    // blank line that ends HTTP headers, and closes.
                    new System.IO.StreamReader(client.GetStream()).ReadLine();
                    client.GetStream().Write(Bytes("HTTP/1.1 200 Connection established\r\n"));
                }
            });
            var settings = new ProducerSettings { ClientId = "tests" };
            settings.Bootstrap.Servers.Add("127.0.0.1:" + _broker.Port);
            // This constructor takes the two timeouts and a proxy host and port, so the producer
            // connects through the proxy.
            var producer = new Producer(settings, 5000, 5000, "127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port);

            var result = End(producer, producer.BeginSend("viewability", Bytes("k"), Bytes("v"), null, null));

            Assert.IsType<ConnectionException>(result.Exception);
            proxy.Stop();
        }

        [Theory]
        [InlineData(2, 0, 1)]
        [InlineData(1, 6, 0)]
        public void RetriablePartitionErrorIsRetriedAsRetriesAllow(int retries, short errorCode, int kept)
        {
            var producer = CreateProducer(retries);
            // The broker fails the first two produce requests with code 6.
            _broker.FailCode = 6;
            _broker.FailCount = 2;

            var result = End(producer, producer.BeginSend("viewability", Bytes("k"), Bytes("v"), null, null));

            // With 2 retries the third try succeeds, giving error 0 and one kept message. With 1
            // retry both tries fail, code 6 comes back and nothing is kept. Metadata requests are
            // 1 plus the retries used, so 3 and 2.
            Assert.Equal(errorCode, result.ErrorCode);
            Assert.Equal(kept, _broker.Messages.Count);
            // NotLeaderForPartition marks the metadata stale, so each retry asks for it again.
            Assert.Equal(1 + Math.Min(retries, 2), _broker.MetadataRequests);
        }
    }
}
