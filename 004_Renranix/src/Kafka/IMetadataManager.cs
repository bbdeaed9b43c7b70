using System;
using System.Collections.Generic;
using Renranix.Kafka.Protocol.Metadata;

namespace Renranix.Kafka
{
    /// <summary>
    /// Gives topic metadata in the order the topics are asked, and the brokers it names.
    /// </summary>
    internal interface IMetadataManager
    {
        IAsyncResult BeginGetTopicMetadata(string[] topics, AsyncCallback callback, object state);
        IList<TopicMetadata> EndGetTopicMetadata(IAsyncResult asyncResult);
        IList<TopicMetadata> GetTopicMetadata(string[] topics);
        Broker GetBroker(int nodeId);
        void InvalidateTopic(string topic);
    }
}
