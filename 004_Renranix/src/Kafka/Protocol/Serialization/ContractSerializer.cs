/*
 * Converts the metadata and produce contract types to and from bytes, field by field. Readers call
 * PrimitivesConverter in a fixed order and nest into each other through ToArray for repeated
 * elements. C# evaluates constructor arguments from left to right, so the order of the arguments
 * is exactly the order in which fields are read from the stream. Writers append each field's bytes
 * to a shared ByteWriter, and ConvertArray calls back into the matching Serialize overload for
 * each element.
 */
using System.IO;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;
namespace Renranix.Kafka.Protocol.Serialization
{
    internal static class ContractSerializer
    {
        /// <summary>
        /// Reads an int32 node id, a string host, an int32 port and a string rack, in that order.
        /// </summary>
        public static Broker DeserializeBroker(BinaryReader reader)
        {
            return new Broker
                (
                    PrimitivesConverter.ToInt32(reader),
                    PrimitivesConverter.ToString(reader),
                    PrimitivesConverter.ToInt32(reader),
                    PrimitivesConverter.ToString(reader)
                );
        }

        /// <summary>
        /// Reads an int16 error code, the name and the internal flag, then a counted array of
        /// partitions, each read by DeserializePartitionMetadata.
        /// </summary>
        public static TopicMetadata DeserializeTopicMetadata(BinaryReader reader)
        {
            return new TopicMetadata
                (
                    PrimitivesConverter.ToInt16(reader),
                    PrimitivesConverter.ToString(reader),
                    PrimitivesConverter.ToBool(reader),
                    PrimitivesConverter.ToArray(reader, DeserializePartitionMetadata)
                );
        }

        /// <summary>
        /// Reads the error code, partition id and leader, then two int32 arrays: first Replicas,
        /// then Isr. Swapping the two arguments would silently swap the two lists.
        /// </summary>
        public static PartitionMetadata DeserializePartitionMetadata(BinaryReader reader)
        {
            return new PartitionMetadata
                (
                    PrimitivesConverter.ToInt16(reader),
                    PrimitivesConverter.ToInt32(reader),
                    PrimitivesConverter.ToInt32(reader),
                    PrimitivesConverter.ToArray(reader, PrimitivesConverter.ToInt32),
                    PrimitivesConverter.ToArray(reader, PrimitivesConverter.ToInt32)
                );
        }

        /// <summary>
        /// Writes the topic name, then the partition array, where the method group Serialize
        /// resolves to the TopicProducePartitionData overload.
        /// </summary>
        public static void Serialize(TopicProduceData data, ByteWriter byteWriter)
        {
            byteWriter.Append(PrimitivesConverter.ConvertString(data.TopicName));
            byteWriter.Append(PrimitivesConverter.ConvertArray(data.PartitionData, Serialize));
        }

        public static void Serialize(TopicProducePartitionData data, ByteWriter byteWriter)
        {
            byteWriter.Append(PrimitivesConverter.ConvertInt32(data.PartitionId));
            // The size prefix comes from MessageSet.Size, the writer's current length. Anything
            // appended to the set after this point would no longer match the prefix.
            byteWriter.Append(PrimitivesConverter.ConvertInt32(data.MessageSet.Size));
            byteWriter.Append(data.MessageSet.GetWriter());
        }

        /// <summary>
        /// Writes the request body in the order acks (int16), timeout (int32), then the topic
        /// array.
        /// </summary>
        public static void Serialize(ProduceRequestMessage message, ByteWriter byteWriter)
        {
            byteWriter.Append(PrimitivesConverter.ConvertInt16(message.RequiredAcks));
            byteWriter.Append(PrimitivesConverter.ConvertInt32(message.Timeout));
            byteWriter.Append(PrimitivesConverter.ConvertArray(message.Data, Serialize));
        }

        /// <summary>
        /// Reads a topic name, then a counted array of partition results.
        /// </summary>
        public static TopicProduceResponseEntry DeserializeTopicProduceResponseEntry(BinaryReader reader)
        {
            return new TopicProduceResponseEntry(
                PrimitivesConverter.ToString(reader),
                PrimitivesConverter.ToArray(reader, DeserializeTopicProduceResponsePartitionEntry)
            );
        }

        /// <summary>
        /// Reads an int32 partition id, an int16 error code, and two int64 values that become the
        /// offset and the timestamp.
        /// </summary>
        private static TopicProduceResponsePartitionEntry DeserializeTopicProduceResponsePartitionEntry(
            BinaryReader reader)
        {
            return new TopicProduceResponsePartitionEntry(
                PrimitivesConverter.ToInt32(reader),
                PrimitivesConverter.ToInt16(reader),
                PrimitivesConverter.ToInt64(reader),
                PrimitivesConverter.ToInt64(reader)
            );
        }
    }
}
