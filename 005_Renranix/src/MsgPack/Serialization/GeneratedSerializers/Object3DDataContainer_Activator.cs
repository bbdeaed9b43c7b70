/*
 * Builds one shared SerializationContext in the static constructor, which runs once before Context
 * is first read. The context is set to map-style serialization. Generated serializers for the
 * container type, its nested data types and several Unity value types are registered on it.
 * MessagePackSerializer.PrepareType is then called for each type in that object graph, primitives
 * included.
 */
namespace MsgPack.Serialization.GeneratedSerializers
{
    /// <summary>
    ///    Activator of serializers.
    /// </summary>
    internal class Object3DDataContainer_Activator
    {
        /// <summary>
        ///    <see cref="T:MsgPack.Serialization.SerializationContext" />.
        /// </summary>
        public static SerializationContext Context;
        
        static Object3DDataContainer_Activator()
        {
            Context = new SerializationContext();
            // Serializers that test OwnerContext.SerializationMethod, as the Vector3 and Vector4
            // ones do in PackToCore, take the PackToMap branch under this setting. Members are
            // then written keyed by name rather than by position.
            Context.SerializationMethod = SerializationMethod.Map;
            // Every serializer is built with this same Context, so any serializer it requests,
            // such as the float serializer Vector3 asks for, comes from this registry. Registering
            // as an override lets these take the place of a serializer already held for that type.
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_Object3DDataContainerSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_Object3DDataSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_TransformDataSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_Mesh3DDataSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_TextureDataSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_MaterialDataSerializer(Context));
            Context.Serializers.RegisterOverride(new Renranix_SmartObject_ObjectMetadataSerializer(Context));
            Context.Serializers.RegisterOverride(new UnityEngine_Vector3Serializer(Context));
            Context.Serializers.RegisterOverride(new UnityEngine_QuaternionSerializer(Context));
            Context.Serializers.RegisterOverride(new UnityEngine_Vector2Serializer(Context));
            Context.Serializers.RegisterOverride(new UnityEngine_Vector4Serializer(Context));
            Context.Serializers.RegisterOverride(new UnityEngine_ColorSerializer(Context));
            MessagePackSerializer.PrepareType<Renranix.SmartObject.Object3DDataContainer>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.Object3DData>();
            MessagePackSerializer.PrepareType<string>();
            MessagePackSerializer.PrepareType<char>();
            MessagePackSerializer.PrepareType<int>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.TransformData>();
            MessagePackSerializer.PrepareType<UnityEngine.Vector3>();
            MessagePackSerializer.PrepareType<float>();
            MessagePackSerializer.PrepareType<UnityEngine.Quaternion>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.Mesh3DData>();
            MessagePackSerializer.PrepareType<UnityEngine.Vector2>();
            MessagePackSerializer.PrepareType<UnityEngine.Vector4>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.TextureData>();
            MessagePackSerializer.PrepareType<byte>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.MaterialData>();
            MessagePackSerializer.PrepareType<UnityEngine.Color>();
            MessagePackSerializer.PrepareType<Renranix.SmartObject.ObjectMetadata>();
        }
    }
}
