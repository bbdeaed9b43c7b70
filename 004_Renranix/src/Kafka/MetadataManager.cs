/*
 * Answers topic-metadata lookups either synchronously or in the Begin/End pattern. Begin finishes
 * on the calling thread when every topic is cached; otherwise it runs GetTopicMetadata on the
 * thread pool and keeps the list or the exception for End. One lock, taken on the topic
 * dictionary, also guards the broker dictionary and the correlation counter. Because Ask runs
 * inside that lock, a network round trip blocks GetBroker and InvalidateTopic until it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renranix.Kafka.Network;
using Renranix.Kafka.Protocol;
using Renranix.Kafka.Protocol.Metadata;

namespace Renranix.Kafka
{
    /// <summary>
    /// Keeps the metadata of topics without errors and the brokers of every Metadata response. A
    /// topic it lacks, or that was invalidated, is asked of the known brokers and then of each
    /// bootstrap server in turn (port 9092 when none is given). Begin completes synchronously when
    /// every topic is known.
    /// </summary>
    internal class MetadataManager : IMetadataManager
    {
        private const int DefaultPort = 9092;

        private readonly MetadataManagerSettings _settings;
        private readonly IConnectionFactory _connectionFactory;
        private readonly RequestFactory _requestFactory;
        private readonly Dictionary<string, TopicMetadata> _topicMetadataByName = new Dictionary<string, TopicMetadata>();
        /// <summary>
        /// Filled from every response and only added to or overwritten, never pruned; these are
        /// also the first servers Ask tries.
        /// </summary>
        private readonly Dictionary<int, Broker> _brokersByNodeId = new Dictionary<int, Broker>();
        /// <summary>
        /// Incremented only in Ask, under the lock, so each request gets its own id.
        /// </summary>
        private int _correlationId;

        public MetadataManager(MetadataManagerSettings settings, IConnectionFactory connectionFactory)
        {
            _settings = settings;
            _connectionFactory = connectionFactory;
            _requestFactory = new RequestFactory(settings.ClientId);
        }

        public IAsyncResult BeginGetTopicMetadata(string[] topics, AsyncCallback callback, object state)
        {
            var asyncResult = new MetadataAsyncResult(state);
            lock (_topicMetadataByName)
            {
                // All or nothing: one uncached topic sends the whole call to the thread pool,
                // though GetTopicMetadata then asks only for the missing ones.
                if (topics.All(_topicMetadataByName.ContainsKey))
                {
                    asyncResult.TopicMetadata = topics.Select(topic => _topicMetadataByName[topic]).ToList();
                }
            }

            if (asyncResult.TopicMetadata != null)
            {
                asyncResult.Complete(callback, true);
                return asyncResult;
            }

            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    asyncResult.TopicMetadata = GetTopicMetadata(topics);
                }
                catch (Exception ex)
                {
                    // On failure the exception is recorded and Complete is skipped;
                    // EndGetTopicMetadata rethrows it.
                    asyncResult.SetException(ex, callback, false);
                    return;
                }
                asyncResult.Complete(callback, false);
            });
            return asyncResult;
        }

        /// <summary>
        /// Throws what the lookup threw, e.g. a ConnectionException when no server answered.
        /// </summary>
        public IList<TopicMetadata> EndGetTopicMetadata(IAsyncResult asyncResult)
        {
            var metadataAsyncResult = (MetadataAsyncResult)asyncResult;
            // Blocks the caller until the lookup finishes, however it ended.
            metadataAsyncResult.AsyncWaitHandle.WaitOne();

            if (metadataAsyncResult.UnhandledException != null)
            {
                throw metadataAsyncResult.UnhandledException;
            }

            return metadataAsyncResult.TopicMetadata;
        }

        public IList<TopicMetadata> GetTopicMetadata(string[] topics)
        {
            lock (_topicMetadataByName)
            {
                var missingTopics = topics.Where(topic => !_topicMetadataByName.ContainsKey(topic)).ToArray();
                var askedByName = new Dictionary<string, TopicMetadata>();
                if (missingTopics.Length > 0)
                {
                    var response = Ask(missingTopics);
                    foreach (var broker in response.Brokers)
                    {
                        _brokersByNodeId[broker.NodeId] = broker;
                    }

                    foreach (var topicMetadata in response.TopicMetadata)
                    {
                        // Error answers are returned for this call but not cached. With a cached
                        // and b answered with code 3, the result is [cached a, b with code 3], and
                        // b is asked again next time.
                        askedByName[topicMetadata.TopicName] = topicMetadata;
                        if (topicMetadata.TopicErrorCode == (short)ErrorCode.NoError)
                        {
                            _topicMetadataByName[topicMetadata.TopicName] = topicMetadata;
                        }
                    }
                }

                // A topic in neither the response nor the cache makes the indexer throw
                // KeyNotFoundException.
                return topics.Select(topic => askedByName.ContainsKey(topic) ? askedByName[topic] : _topicMetadataByName[topic]).ToList();
            }
        }

        public Broker GetBroker(int nodeId)
        {
            lock (_topicMetadataByName)
            {
                // A node id absent from every response so far throws KeyNotFoundException.
                return _brokersByNodeId[nodeId];
            }
        }

        public void InvalidateTopic(string topic)
        {
            lock (_topicMetadataByName)
            {
                // The next lookup of this topic goes to the network; removing an absent topic does
                // nothing.
                _topicMetadataByName.Remove(topic);
            }
        }

        private MetadataResponseMessage Ask(string[] topics)
        {
            var request = _requestFactory.CreateMetadataRequest(topics, _correlationId++);
            // Known brokers are tried first, then the bootstrap servers in their configured order.
            var servers = _brokersByNodeId.Values.Select(broker => new KeyValuePair<string, int>(broker.Host, broker.Port)).ToList();
            foreach (var server in _settings.Bootstrap.Servers)
            {
                var parts = server.Split(':');
                // "host:9093" gives port 9093 and "host" the default. A non-numeric port makes
                // int.Parse throw a FormatException before any server is tried.
                servers.Add(new KeyValuePair<string, int>(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : DefaultPort));
            }

            // Preset so that an empty server list still throws a ConnectionException.
            ConnectionException lastException = new ConnectionException("There is no server to ask for metadata.");
            foreach (var server in servers)
            {
                try
                {
                    // A new connection per attempt, disposed once the reply arrives. Only a
                    // ConnectionException moves on to the next server; any other exception ends
                    // the search.
                    using (var connection = _connectionFactory.Create(server.Key, server.Value))
                    {
                        return connection.Send(request).Message;
                    }
                }
                catch (ConnectionException ex)
                {
                    lastException = ex;
                }
            }

            throw lastException;
        }

        private class MetadataAsyncResult : ManualResetEventAsyncResult
        {
            public MetadataAsyncResult(object asyncState)
                : base(asyncState)
            {
            }

            public IList<TopicMetadata> TopicMetadata { get; set; }
        }
    }
}
