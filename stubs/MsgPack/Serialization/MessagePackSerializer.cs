// Stand-in for MsgPack.Cli's MessagePackSerializer<T> (the base of the generated serializers) and
// the static MessagePackSerializer entry.
using System.IO;

namespace MsgPack.Serialization
{
    public abstract class MessagePackSerializer<T>
    {
        protected MessagePackSerializer(SerializationContext ownerContext)
        {
            OwnerContext = ownerContext;
        }

        protected internal SerializationContext OwnerContext { get; private set; }

        public void Pack(Stream stream, T objectTree)
        {
            using (var packer = Packer.Create(stream))
            {
                PackTo(packer, objectTree);
            }
        }

        public T Unpack(Stream stream)
        {
            using (var unpacker = Unpacker.Create(stream))
            {
                if (!unpacker.Read())
                {
                    throw new SerializationException("The stream holds no MessagePack item.");
                }
                return UnpackFrom(unpacker);
            }
        }

        public void PackTo(Packer packer, T objectTree)
        {
            if (objectTree == null)
            {
                packer.PackNull();
                return;
            }
            PackToCore(packer, objectTree);
        }

        /// <summary>
        /// The unpacker stands on the item to read (Read() has been called for it).
        /// </summary>
        public T UnpackFrom(Unpacker unpacker)
        {
            if (unpacker.LastReadData.IsNil && !unpacker.IsCollectionHeader)
            {
                if (default(T) != null)
                {
                    throw new SerializationException("Nil cannot be read as " + typeof(T) + ".");
                }
                return default(T);
            }
            return UnpackFromCore(unpacker);
        }

        protected internal abstract void PackToCore(Packer packer, T objectTree);

        protected internal abstract T UnpackFromCore(Unpacker unpacker);
    }

    public static class MessagePackSerializer
    {
        public static MessagePackSerializer<T> Get<T>(SerializationContext context)
        {
            return context.GetSerializer<T>();
        }

        /// <summary>
        /// Serializers are built on demand here, so nothing needs preparing ahead.
        /// </summary>
        public static void PrepareType<T>()
        {
        }
    }
}
