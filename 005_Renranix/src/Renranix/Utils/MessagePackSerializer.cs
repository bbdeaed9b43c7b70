/*
 * Implements ISerializer with MsgPack, packing objects into a byte array and unpacking them from
 * one through in-memory streams.
 */
using Utils;
using System.IO;
using MsgPack.Serialization;

namespace Renranix.Utils
{
    internal class MessagePackSerializer : ISerializer
    {
        public T DeSerialize<T>(byte[] bytes)
        {
            // Every type is resolved through the context of the generated Object3DDataContainer
            // activator, so T needs a serializer that this context can supply.
            var serializer = global::MsgPack.Serialization.MessagePackSerializer.Get<T>
                (MsgPack.Serialization.GeneratedSerializers.Object3DDataContainer_Activator.Context);
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return serializer.Unpack(stream);
            }
        }

        public byte[] Serialize<T>(T obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                var serializer = global::MsgPack.Serialization.MessagePackSerializer.Get<T>
                    (MsgPack.Serialization.GeneratedSerializers.Object3DDataContainer_Activator.Context);

                serializer.Pack(stream, obj);
                // ToArray copies only the bytes written to the stream.
                return stream.ToArray();
            }
        }
    }
}
