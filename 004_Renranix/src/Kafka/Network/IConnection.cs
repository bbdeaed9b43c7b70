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
        IAsyncResult BeginSend(Request<MetadataRequestMessage> metadataRequest, AsyncCallback callback, object state);
        Response<MetadataResponseMessage> EndSendMetadataRequest(IAsyncResult asyncResult);

        Response<ProduceResponseMessage> Send(Request<ProduceRequestMessage> produceRequest);
        IAsyncResult BeginSend(Request<ProduceRequestMessage> produceRequest, AsyncCallback callback, object state);
        Response<ProduceResponseMessage> EndSendProduceRequest(IAsyncResult asyncResult);
    }
}
