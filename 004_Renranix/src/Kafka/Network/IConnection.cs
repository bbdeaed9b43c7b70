using System;
using Renranix.Kafka.Protocol;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;

namespace Renranix.Kafka.Network
{
    /// <summary>
    /// A link to one broker that sends requests and reads their responses.
    /// </summary>
    internal interface IConnection : IDisposable
    {
        bool IsActive { get; }

        Response<MetadataResponseMessage> Send(Request<MetadataRequestMessage> metadataRequest);

        Response<ProduceResponseMessage> Send(Request<ProduceRequestMessage> produceRequest);
    }
}
