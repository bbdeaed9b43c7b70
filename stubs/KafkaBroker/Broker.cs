// Stand-in for a Kafka broker (none is served here): a small working broker on 127.0.0.1 that
// answers Metadata v1 (itself as node 0, each asked topic with one partition led by node 0) and
// Produce v2 (checks each message's CRC-32, keeps the messages, error 0 and the base offset) as the
// producer in 004_Renranix/src/Kafka sends them, and prints each message with its value decoded
// from MessagePack as a map. Tests start it in-process on a free port (port 0).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Force.Crc32;
using MessagePack;

namespace KafkaBroker
{
    public class Broker
    {
        private const short MetadataKey = 3;
        private const short ProduceKey = 0;
        private const short CorruptMessage = 2;

        private readonly TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly Dictionary<string, long> _nextOffsetByPartition = new Dictionary<string, long>();
        private int _produceRequests;
        private int _metadataRequests;

        public Broker(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get; private set; }

        /// <summary>
        /// Kept messages in the order they arrived; lock it while reading during sends.
        /// </summary>
        public List<ReceivedMessage> Messages { get; } = new List<ReceivedMessage>();

        public int MetadataRequests
        {
            get { return _metadataRequests; }
        }

        /// <summary>
        /// Test-only switches: the next FailCount produce requests are answered with FailCode for
        /// every partition (their messages are not kept), and produce answers wait for Gate.
        /// </summary>
        public short FailCode { get; set; }
        public int FailCount { get; set; }
        public ManualResetEventSlim Gate { get; } = new ManualResetEventSlim(true);

        public Broker Start()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
            return this;
        }

        public void Stop()
        {
            _listener.Stop();
            Gate.Set();
            lock (_clients)
            {
                foreach (var client in _clients)
                {
                    client.Close();
                }
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var stream = client.GetStream();
                var reader = new BinaryReader(stream);
                while (true)
                {
                    var request = new BinaryReader(new MemoryStream(reader.ReadBytes(ReadInt32(reader))));
                    var apiKey = ReadInt16(request);
                    // The API version is ignored: Metadata is always answered in the v1 layout and
                    // Produce in the v2 layout, where a Kafka broker answers in the version asked.
                    ReadInt16(request);
                    var correlationId = ReadInt32(request);
                    ReadString(request);

                    var body = new MemoryStream();
                    var writer = new BinaryWriter(body);
                    Write(writer, correlationId);
                    if (apiKey == MetadataKey)
                    {
                        AnswerMetadata(request, writer);
                    }
                    else if (apiKey != ProduceKey || !AnswerProduce(request, writer))
                    {
                        // Any other request, ApiVersions included, gets no answer and the
                        // connection stays open, where a Kafka broker answers ApiVersions and the
                        // other APIs it supports.
                        continue;
                    }

                    var frame = new MemoryStream();
                    var frameWriter = new BinaryWriter(frame);
                    Write(frameWriter, (int)body.Length);
                    frameWriter.Write(body.ToArray());
                    stream.Write(frame.ToArray(), 0, (int)frame.Length);
                }
            }
            catch (Exception)
            {
                // The client left, sent what this broker does not read, or the broker was stopped.
            }
            finally
            {
                client.Close();
            }
        }

        private void AnswerMetadata(BinaryReader request, BinaryWriter writer)
        {
            Interlocked.Increment(ref _metadataRequests);
            var topics = new List<string>();
            // A null topic array (count -1) gives no topics here, where Metadata v1 on a Kafka
            // broker returns every topic.
            for (var count = ReadInt32(request); count > 0; count--)
            {
                topics.Add(ReadString(request));
            }

            // Brokers: node 0 is this broker, without a rack; it is also the controller.
            Write(writer, 1);
            Write(writer, 0);
            Write(writer, "127.0.0.1");
            Write(writer, Port);
            Write(writer, (string)null);
            Write(writer, 0);

            Write(writer, topics.Count);
            foreach (var topic in topics)
            {
                // Every asked topic is reported with error 0 and one partition, where a Kafka
                // broker reports an unknown topic with an error unless it creates it.
                Write(writer, (short)0);
                Write(writer, topic);
                writer.Write((byte)0);
                // One partition, id 0, led by node 0, which is its only replica and in sync.
                Write(writer, 1);
                Write(writer, (short)0);
                Write(writer, 0);
                Write(writer, 0);
                Write(writer, 1);
                Write(writer, 0);
                Write(writer, 1);
                Write(writer, 0);
            }
        }

        /// <summary>
        /// Returns false when the request asks for no acknowledgement (acks 0).
        /// </summary>
        private bool AnswerProduce(BinaryReader request, BinaryWriter writer)
        {
            var acks = ReadInt16(request);
            // The timeout is ignored, and acks is only checked for 0; a Kafka broker rejects acks
            // values other than -1, 0 and 1.
            ReadInt32(request);

            short failCode = 0;
            int requestNumber;
            lock (Messages)
            {
                requestNumber = ++_produceRequests;
                if (FailCount > 0)
                {
                    FailCount--;
                    failCode = FailCode;
                }
            }

            var topicCount = ReadInt32(request);
            Write(writer, topicCount);
            for (var t = 0; t < topicCount; t++)
            {
                var topic = ReadString(request);
                Write(writer, topic);
                var partitionCount = ReadInt32(request);
                Write(writer, partitionCount);
                for (var p = 0; p < partitionCount; p++)
                {
                    // Any partition id is kept, although Metadata reports only partition 0; a
                    // Kafka broker answers an unknown partition with an error.
                    var partition = ReadInt32(request);
                    var messages = ReadMessageSet(request.ReadBytes(ReadInt32(request)));
                    var errorCode = failCode != 0 ? failCode : messages == null ? CorruptMessage : (short)0;
                    var baseOffset = -1L;
                    if (errorCode == 0)
                    {
                        baseOffset = Keep(topic, partition, requestNumber, messages);
                    }

                    Write(writer, partition);
                    Write(writer, errorCode);
                    Write(writer, baseOffset);
                    Write(writer, -1L);
                }
            }
            Write(writer, 0);

            Gate.Wait();
            return acks != 0;
        }

        private long Keep(string topic, int partition, int requestNumber, List<ReceivedMessage> messages)
        {
            lock (Messages)
            {
                long baseOffset;
                var partitionName = topic + "/" + partition;
                _nextOffsetByPartition.TryGetValue(partitionName, out baseOffset);
                _nextOffsetByPartition[partitionName] = baseOffset + messages.Count;

                for (var i = 0; i < messages.Count; i++)
                {
                    var message = messages[i];
                    message.Topic = topic;
                    message.Offset = baseOffset + i;
                    message.Request = requestNumber;
                    Messages.Add(message);
                    Console.WriteLine("kafka {0}/{1}@{2} key={3} value={4}", topic, partition, message.Offset,
                                      message.Key == null ? "null" : Encoding.UTF8.GetString(message.Key), Describe(message.Value));
                }
                return baseOffset;
            }
        }

        /// <summary>
        /// Reads [offset, size, message] entries; null when a message has a wrong CRC-32, magic byte
        /// (not 1) or attributes (not 0).
        /// </summary>
        private static List<ReceivedMessage> ReadMessageSet(byte[] messageSet)
        {
            var messages = new List<ReceivedMessage>();
            var reader = new BinaryReader(new MemoryStream(messageSet));
            while (reader.BaseStream.Position < messageSet.Length)
            {
                ReadInt64(reader);
                var bytes = reader.ReadBytes(ReadInt32(reader));
                var message = new BinaryReader(new MemoryStream(bytes));
                var crc = (uint)ReadInt32(message);
                // Compressed messages (non-zero attributes) and magic 0 fail the whole partition
                // with CorruptMessage here, where a Kafka broker accepts both.
                if (crc != Crc32Algorithm.Compute(bytes, 4, bytes.Length - 4) || message.ReadByte() != 1 || message.ReadByte() != 0)
                {
                    return null;
                }

                // The timestamp is not kept.
                ReadInt64(message);
                messages.Add(new ReceivedMessage { Key = ReadBytes(message), Value = ReadBytes(message) });
            }
            return messages;
        }

        private static string Describe(byte[] value)
        {
            if (value == null)
            {
                return "null";
            }

            try
            {
                var map = MessagePackSerializer.Deserialize<Dictionary<object, object>>(value);
                return "{" + string.Join(", ", map.Select(pair => pair.Key + ": " + (pair.Value ?? "null"))) + "}";
            }
            catch (MessagePackSerializationException)
            {
                return value.Length + " bytes, not a MessagePack map";
            }
        }

        private static short ReadInt16(BinaryReader reader)
        {
            return BinaryPrimitives.ReadInt16BigEndian(reader.ReadBytes(2));
        }

        private static int ReadInt32(BinaryReader reader)
        {
            return BinaryPrimitives.ReadInt32BigEndian(reader.ReadBytes(4));
        }

        private static long ReadInt64(BinaryReader reader)
        {
            return BinaryPrimitives.ReadInt64BigEndian(reader.ReadBytes(8));
        }

        private static string ReadString(BinaryReader reader)
        {
            var length = ReadInt16(reader);
            return length < 0 ? null : Encoding.UTF8.GetString(reader.ReadBytes(length));
        }

        private static byte[] ReadBytes(BinaryReader reader)
        {
            var length = ReadInt32(reader);
            return length < 0 ? null : reader.ReadBytes(length);
        }

        private static void Write(BinaryWriter writer, short value)
        {
            var bytes = new byte[2];
            BinaryPrimitives.WriteInt16BigEndian(bytes, value);
            writer.Write(bytes);
        }

        private static void Write(BinaryWriter writer, int value)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(bytes, value);
            writer.Write(bytes);
        }

        private static void Write(BinaryWriter writer, long value)
        {
            var bytes = new byte[8];
            BinaryPrimitives.WriteInt64BigEndian(bytes, value);
            writer.Write(bytes);
        }

        private static void Write(BinaryWriter writer, string value)
        {
            if (value == null)
            {
                Write(writer, (short)-1);
                return;
            }

            var bytes = Encoding.UTF8.GetBytes(value);
            Write(writer, (short)bytes.Length);
            writer.Write(bytes);
        }
    }
}
