using System;
using MsgPack;
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
    /// <summary>
    /// Packs a EngagementObject as a map of its public fields. (Body left to the statistics issue.)
    /// </summary>
    internal class Renranix_StatApi_Serialization_EngagementObjectSerializer : MessagePackSerializer<EngagementObject>
    {
        public Renranix_StatApi_Serialization_EngagementObjectSerializer(SerializationContext context)
            : base(context)
        {
        }

        protected override void PackToCore(Packer packer, EngagementObject objectTree)
        {
            throw new NotImplementedException();
        }

        protected override EngagementObject UnpackFromCore(Unpacker unpacker)
        {
            throw new NotImplementedException();
        }
    }
}
