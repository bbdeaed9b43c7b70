/*
 * Builds typed Kafka request envelopes. Each public method picks the API key and version for its
 * message type and passes them to CreateRequest, which adds the caller's correlation id and the
 * client id given at construction.
 */
using System.Collections.Generic;
using Renranix.Kafka.Protocol;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;

namespace Renranix.Kafka
{
    class RequestFactory
    {
        private readonly string _clientId;

        /// <summary>
        /// Leaves the client id null, so every request built by this instance carries a null
        /// ClientId.
        /// </summary>
        public RequestFactory()
        {
        }

        public RequestFactory(string clientId)
        {
            _clientId = clientId;
        }

        public Request<MetadataRequestMessage> CreateMetadataRequest(string[] topics, int correlationId)
        {
            return CreateRequest(correlationId, ApiKey.Metadata, ApiVersion.Metadata,
                                 new MetadataRequestMessage { TopicNames = topics });
        }

        public Request<ProduceRequestMessage> CreateProduceRequest(IEnumerable<TopicProduceData> topicProduceData, int correlationId, short requiredAcks, int timeout)
        {
            return CreateRequest(correlationId, ApiKey.Produce, ApiVersion.Produce, 
                new ProduceRequestMessage(requiredAcks, timeout, topicProduceData));
        }

        /// <summary>
        /// Both public methods go through this one builder, so the header fields are filled in a
        /// single place.
        /// </summary>
        private Request<T> CreateRequest<T>(int correlationId, ApiKey key, ApiVersion version, T message)
        {
            return new Request<T> { ApiKey = key, ApiVersion = version, CorrelationId = correlationId, ClientId = _clientId, Message = message };
        }
    }
}
