// Stand-in for MsgPack.Cli's built-in serializers: int, float, strings, binary, arrays, lists
// and dictionaries; and the proxy for serializers registered later.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Picks a built-in serializer by the shape of T: four scalar types share one delegate-based
    /// ScalarSerializer, one-dimensional arrays and List&lt;T&gt; are written as MessagePack
    /// arrays, and Dictionary is written as a map. Each collection serializer asks the context for
    /// its item serializers when it is built. Any other type gets null and must have a registered
    /// serializer, whereas MsgPack.Cli's context builds a serializer for such a type on its own.
    /// </summary>
    internal static class DefaultSerializers
    {
        /// <summary>
        /// A built-in serializer for T, or null when T needs a registered one.
        /// </summary>
        public static MessagePackSerializer<T> Create<T>(SerializationContext context)
        {
            var type = typeof(T);
            object serializer = null;
            // Only int, float, string and byte[] are scalars here. Long, bool, double and the
            // other primitives, which MsgPack.Cli serializes out of the box, get null from Create.
            if (type == typeof(int)) serializer = Scalar<int>(context, (p, v) => p.Pack((long)v), d => checked((int)d.AsInt64()));
            else if (type == typeof(float)) serializer = Scalar<float>(context, (p, v) => p.Pack(v), d => d.AsSingle());
            else if (type == typeof(string)) serializer = Scalar<string>(context, (p, v) => p.PackString(v), d => d.AsString());
            else if (type == typeof(byte[])) serializer = Scalar<byte[]>(context, (p, v) => p.PackBinary(v), d => d.AsBinary());
            else if (type.IsArray && type.GetArrayRank() == 1) serializer = Make(typeof(ArraySerializer<>), type.GetElementType(), context);
            else if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                var arguments = type.GetGenericArguments();
                if (definition == typeof(List<>)) serializer = Make(typeof(ListSerializer<>), arguments[0], context);
                else if (definition == typeof(Dictionary<,>)) serializer = Activator.CreateInstance(typeof(DictionarySerializer<,>).MakeGenericType(arguments), context);
            }
            return (MessagePackSerializer<T>)serializer;
        }

        private static ScalarSerializer<T> Scalar<T>(SerializationContext context, Action<Packer, T> pack, Func<MessagePackObject, T> read)
        {
            return new ScalarSerializer<T>(context, pack, read);
        }

        private static object Make(Type definition, Type argument, SerializationContext context)
        {
            return Activator.CreateInstance(definition.MakeGenericType(argument), context);
        }

        internal static void ExpectHeader(Unpacker unpacker, bool map, Type type)
        {
            if (map ? !unpacker.IsMapHeader : !unpacker.IsArrayHeader)
            {
                throw new SerializationException(type + " must be read from " + (map ? "a map." : "an array."));
            }
        }

        internal static void ReadItem(Unpacker unpacker)
        {
            if (!unpacker.Read())
            {
                throw new SerializationException("The collection ends early.");
            }
        }
    }

    internal class ScalarSerializer<T> : MessagePackSerializer<T>
    {
        private readonly Action<Packer, T> pack;
        private readonly Func<MessagePackObject, T> read;

        public ScalarSerializer(SerializationContext context, Action<Packer, T> pack, Func<MessagePackObject, T> read) : base(context)
        {
            this.pack = pack;
            this.read = read;
        }

        protected internal override void PackToCore(Packer packer, T objectTree)
        {
            pack(packer, objectTree);
        }

        protected internal override T UnpackFromCore(Unpacker unpacker)
        {
            if (unpacker.IsCollectionHeader)
            {
                throw new SerializationException(typeof(T) + " cannot be read from a collection.");
            }
            return read(unpacker.LastReadData);
        }
    }

    internal class ArraySerializer<T> : MessagePackSerializer<T[]>
    {
        private readonly MessagePackSerializer<T> item;

        public ArraySerializer(SerializationContext context) : base(context)
        {
            item = context.GetSerializer<T>();
        }

        protected internal override void PackToCore(Packer packer, T[] objectTree)
        {
            packer.PackArrayHeader(objectTree.Length);
            foreach (var value in objectTree)
            {
                item.PackTo(packer, value);
            }
        }

        protected internal override T[] UnpackFromCore(Unpacker unpacker)
        {
            DefaultSerializers.ExpectHeader(unpacker, false, typeof(T[]));
            var result = new T[unpacker.ItemsCount];
            for (int i = 0; i < result.Length; i++)
            {
                DefaultSerializers.ReadItem(unpacker);
                result[i] = item.UnpackFrom(unpacker);
            }
            return result;
        }
    }

    internal class ListSerializer<T> : MessagePackSerializer<List<T>>
    {
        private readonly MessagePackSerializer<T> item;

        public ListSerializer(SerializationContext context) : base(context)
        {
            item = context.GetSerializer<T>();
        }

        protected internal override void PackToCore(Packer packer, List<T> objectTree)
        {
            packer.PackArrayHeader(objectTree.Count);
            foreach (var value in objectTree)
            {
                item.PackTo(packer, value);
            }
        }

        protected internal override List<T> UnpackFromCore(Unpacker unpacker)
        {
            DefaultSerializers.ExpectHeader(unpacker, false, typeof(List<T>));
            long count = unpacker.ItemsCount;
            var result = new List<T>((int)count);
            for (long i = 0; i < count; i++)
            {
                DefaultSerializers.ReadItem(unpacker);
                result.Add(item.UnpackFrom(unpacker));
            }
            return result;
        }
    }

    internal class DictionarySerializer<TKey, TValue> : MessagePackSerializer<Dictionary<TKey, TValue>>
    {
        private readonly MessagePackSerializer<TKey> key;
        private readonly MessagePackSerializer<TValue> value;

        public DictionarySerializer(SerializationContext context) : base(context)
        {
            key = context.GetSerializer<TKey>();
            value = context.GetSerializer<TValue>();
        }

        protected internal override void PackToCore(Packer packer, Dictionary<TKey, TValue> objectTree)
        {
            packer.PackMapHeader(objectTree.Count);
            foreach (var entry in objectTree)
            {
                key.PackTo(packer, entry.Key);
                value.PackTo(packer, entry.Value);
            }
        }

        protected internal override Dictionary<TKey, TValue> UnpackFromCore(Unpacker unpacker)
        {
            DefaultSerializers.ExpectHeader(unpacker, true, typeof(Dictionary<TKey, TValue>));
            long count = unpacker.ItemsCount;
            var result = new Dictionary<TKey, TValue>((int)count);
            for (long i = 0; i < count; i++)
            {
                DefaultSerializers.ReadItem(unpacker);
                var entryKey = key.UnpackFrom(unpacker);
                DefaultSerializers.ReadItem(unpacker);
                result[entryKey] = value.UnpackFrom(unpacker);
            }
            return result;
        }
    }

    /// <summary>
    /// Handed out for a type whose serializer is not registered yet; finds it on first use.
    /// </summary>
    internal class LazySerializer<T> : MessagePackSerializer<T>
    {
        private MessagePackSerializer<T> target;

        public LazySerializer(SerializationContext context) : base(context)
        {
        }

        private MessagePackSerializer<T> Target
        {
            get { return target ?? (target = OwnerContext.Resolve<T>()); }
        }

        protected internal override void PackToCore(Packer packer, T objectTree)
        {
            Target.PackToCore(packer, objectTree);
        }

        protected internal override T UnpackFromCore(Unpacker unpacker)
        {
            return Target.UnpackFromCore(unpacker);
        }
    }
}
