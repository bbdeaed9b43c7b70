using System;
using MsgPack;
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
    /// <summary>
    /// Packs a ViewabilityObject as a map of its public fields. (Body left to the statistics issue.)
    /// </summary>
    internal class Renranix_StatApi_Serialization_ViewabilityObjectSerializer : MessagePackSerializer<ViewabilityObject>
    {
        public Renranix_StatApi_Serialization_ViewabilityObjectSerializer(SerializationContext context)
            : base(context)
        {
        }

        protected override void PackToCore(Packer packer, ViewabilityObject objectTree)
        {
            throw new NotImplementedException();
        }

        protected override ViewabilityObject UnpackFromCore(Unpacker unpacker)
        {
            throw new NotImplementedException();
        }
    }
}
