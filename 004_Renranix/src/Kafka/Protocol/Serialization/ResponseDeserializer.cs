/*
 * Reads response bodies from a BinaryReader, starting with the correlation id, and builds typed
 * Response objects. The nested types are read through ContractSerializer in the order the fields
 * appear in the stream.
 */
using System.IO;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;
namespace Renranix.Kafka.Protocol.Serialization
{
    internal static class ResponseDeserializer
    {
        /// <summary>
        /// The argument order gives the read order: correlation id, broker array, controller id,
        /// then topic array.
        /// </summary>
        public static Response<MetadataResponseMessage> DeserialiseMetadataResponse(BinaryReader reader)
        {
            return new Response<MetadataResponseMessage>(
                PrimitivesConverter.ToInt32(reader),
                new MetadataResponseMessage(
                    PrimitivesConverter.ToArray(reader, ContractSerializer.DeserializeBroker),
                    PrimitivesConverter.ToInt32(reader),
                    PrimitivesConverter.ToArray(reader, ContractSerializer.DeserializeTopicMetadata)
                    )
                );
        }

        /// <summary>
        /// After the correlation id come the topic entries, and the throttle time follows them as
        /// the last field.
        /// </summary>
        public static Response<ProduceResponseMessage> DeserializeProduceResponse(BinaryReader reader)
        {
            var correlationId = PrimitivesConverter.ToInt32(reader);

            return new Response<ProduceResponseMessage>(
                correlationId,
                new ProduceResponseMessage(
                    PrimitivesConverter.ToArray(reader, ContractSerializer.DeserializeTopicProduceResponseEntry),
                    PrimitivesConverter.ToInt32(reader)
                    )
                );
        }
    }
}
