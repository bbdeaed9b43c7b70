// Stand-in for MsgPack.Cli's SerializationContext: the registered serializers and the wire shape
// (array or map). A serializer asked for before it is registered is handed out as a proxy that
// looks it up on first use, so serializers may ask for each other, also recursively.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
    public enum SerializationMethod
    {
        Array,
        Map
    }

    public enum NilImplication
    {
        MemberDefault
    }

    public class PolymorphismSchema
    {
    }

    public class SerializerRepository
    {
        private readonly Dictionary<Type, object> overrides = new Dictionary<Type, object>();

        public void RegisterOverride<T>(MessagePackSerializer<T> serializer)
        {
            overrides[typeof(T)] = serializer;
        }

        internal MessagePackSerializer<T> Find<T>()
        {
            object serializer;
            return overrides.TryGetValue(typeof(T), out serializer) ? (MessagePackSerializer<T>)serializer : null;
        }
    }

    public class SerializationContext
    {
        private readonly Dictionary<Type, object> builtIn = new Dictionary<Type, object>();

        public SerializationContext()
        {
            Serializers = new SerializerRepository();
            SerializationMethod = SerializationMethod.Array;
        }

        public SerializationMethod SerializationMethod { get; set; }

        public SerializerRepository Serializers { get; private set; }

        public MessagePackSerializer<T> GetSerializer<T>()
        {
            return GetSerializer<T>(null);
        }

        public MessagePackSerializer<T> GetSerializer<T>(PolymorphismSchema schema)
        {
            var registered = Serializers.Find<T>();
            if (registered != null)
            {
                return registered;
            }

            object serializer;
            if (!builtIn.TryGetValue(typeof(T), out serializer))
            {
                serializer = DefaultSerializers.Create<T>(this) ?? new LazySerializer<T>(this);
                builtIn[typeof(T)] = serializer;
            }
            return (MessagePackSerializer<T>)serializer;
        }

        internal MessagePackSerializer<T> Resolve<T>()
        {
            var registered = Serializers.Find<T>();
            if (registered == null)
            {
                throw new SerializationException("No serializer is registered for " + typeof(T) + ".");
            }
            return registered;
        }
    }
}
