/*
 * Builds, once, the MessagePack context that StatApiClient uses for every record. Records are
 * packed as maps, and the serializers registered for EngagementObject and ViewabilityObject are
 * used instead of ones built at runtime.
 */
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
    internal class EngagementObject_ViewabilityObject_Activator
    {
        /// <summary>
        /// Set only by the static constructor. The first access to this field runs that
        /// constructor.
        /// </summary>
        public static SerializationContext Context;

        static EngagementObject_ViewabilityObject_Activator()
        {
            Context = new SerializationContext();
            Context.SerializationMethod = SerializationMethod.Map;
            Context.Serializers.RegisterOverride<EngagementObject>(new Renranix_StatApi_Serialization_EngagementObjectSerializer(Context));
            Context.Serializers.RegisterOverride<ViewabilityObject>(new Renranix_StatApi_Serialization_ViewabilityObjectSerializer(Context));

            // Prepares the two record types together with the member types their fields use:
            // string, char, char?, int, bool, byte, byte? and uint.
            MsgPack.Serialization.MessagePackSerializer.PrepareType<Renranix.StatApi.Serialization.EngagementObject>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<string>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<char>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<int>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<char?>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<bool>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<byte>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<byte?>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<Renranix.StatApi.Serialization.ViewabilityObject>();
            MsgPack.Serialization.MessagePackSerializer.PrepareType<uint>();
        }
    }
}
