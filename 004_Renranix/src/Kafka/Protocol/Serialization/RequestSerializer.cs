/*
 * Turns typed requests into length-prefixed byte arrays. Each Serialize method writes the common
 * header first, then the body for its message type, and calls Pack last.
 */
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;
using Renranix.Kafka.ThirdParty;
namespace Renranix.Kafka.Protocol.Serialization
{
    internal static class RequestSerializer
    {
        public static byte[] Serialize(Request<MetadataRequestMessage> request)
        {
            var byteWriter = new ByteWriter();
            SerializeRequest(request, byteWriter);
            // The metadata body is just the topic-name array, with each name written by
            // ConvertString.
            byteWriter.Append(PrimitivesConverter.ConvertArray(request.Message.TopicNames, PrimitivesConverter.ConvertString));
            return Pack(byteWriter);
        }

        /// <summary>
        /// The header is written in the order api key (int16), api version (int16), correlation id
        /// (int32), client id (string).
        /// </summary>
        private static void SerializeRequest<T>(Request<T> request, ByteWriter byteWriter)
        {
             byteWriter.Append(PrimitivesConverter.ConvertInt16((short) request.ApiKey));
            byteWriter.Append(PrimitivesConverter.ConvertInt16((short)request.ApiVersion));
            byteWriter.Append(PrimitivesConverter.ConvertInt32(request.CorrelationId));
            byteWriter.Append(PrimitivesConverter.ConvertString(request.ClientId));
        }

        /// <summary>
        /// The length is taken before it is prepended, so it counts only the header and body. For
        /// example, 30 bytes of content become a 34-byte array whose first four bytes encode 30.
        /// </summary>
        private static byte[] Pack(ByteWriter byteWriter)
        {
            byteWriter.Prepend(PrimitivesConverter.ConvertInt32(byteWriter.Length));
            return byteWriter.GetAllBytes();
        }

        public static byte[] Serialize(Request<ProduceRequestMessage> request)
        {
            var byteWriter = new ByteWriter();
            SerializeRequest(request, byteWriter);
            ContractSerializer.Serialize(request.Message, byteWriter);
            return Pack(byteWriter);
        }
    }
}
