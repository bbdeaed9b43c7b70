using System;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace MsgPack.Serialization.GeneratedSerializers
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
    internal class UnityEngine_ColorSerializer : MessagePackSerializer<UnityEngine.Color>
    {
        private MessagePackSerializer<float> _serializer0;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Packer, UnityEngine.Color>> _packOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Packer, UnityEngine.Color>> _packOperationTable;

        private IDictionary<string, Func<UnityEngine.Color, bool>> _nullCheckersTable;

        private Func<UnityEngine_ColorSerializer.UnpackingContext, UnityEngine.Color> this_CreateInstanceFromContextDelegate;

        private Action<UnityEngine_ColorSerializer.UnpackingContext, float> this_SetUnpackedValueOfaDelegate;

        private Func<MsgPack.Unpacker, Type, string, float> MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;

        private Action<UnityEngine_ColorSerializer.UnpackingContext, float> this_SetUnpackedValueOfbDelegate;

        private Action<UnityEngine_ColorSerializer.UnpackingContext, float> this_SetUnpackedValueOfgDelegate;

        private Action<UnityEngine_ColorSerializer.UnpackingContext, float> this_SetUnpackedValueOfrDelegate;

        private System.Collections.Generic.IList<string> _memberNames;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>> _unpackOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>> _unpackOperationTable;

        /// <summary>
        ///		Initializes a new instance of the UnityEngine_ColorSerializer class.
        /// </summary>
        /// <remarks>
        ///		This constructor is declared as public to allow activation by other libraries/utilities.
        ///		But, note that this is NOT public API and there are no any stability guarantee about this constructor.
        ///		(That means this constructor can be changed/removed without any notice.)
        /// </remarks>
        public UnityEngine_ColorSerializer(SerializationContext context) :
                base(context)
        {
            PolymorphismSchema schema0 = default(PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<float>(schema0);
            System.Action<MsgPack.Packer, UnityEngine.Color>[] packOperationList = default(System.Action<MsgPack.Packer, UnityEngine.Color>[]);
            packOperationList = new System.Action<MsgPack.Packer, UnityEngine.Color>[4];
            packOperationList[0] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfa);
            packOperationList[1] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfb);
            packOperationList[2] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfg);
            packOperationList[3] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfr);
            this._packOperationList = packOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, UnityEngine.Color>> packOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, UnityEngine.Color>>);
            packOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, UnityEngine.Color>>(4);
            packOperationTable["a"] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfa);
            packOperationTable["b"] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfb);
            packOperationTable["g"] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfg);
            packOperationTable["r"] = new System.Action<MsgPack.Packer, UnityEngine.Color>(this.PackValueOfr);
            this._packOperationTable = packOperationTable;
            Dictionary<string, Func<UnityEngine.Color, bool>> nullCheckersTable = default(Dictionary<string, Func<UnityEngine.Color, bool>>);
            nullCheckersTable = new Dictionary<string, Func<UnityEngine.Color, bool>>(0);
            this._nullCheckersTable = nullCheckersTable;
            System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>[] unpackOperationList = default(System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>[]);
            unpackOperationList = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>[4];
            unpackOperationList[0] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfa);
            unpackOperationList[1] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfb);
            unpackOperationList[2] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfg);
            unpackOperationList[3] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfr);
            this._unpackOperationList = unpackOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>> unpackOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>>);
            unpackOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>>(4);
            unpackOperationTable["a"] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfa);
            unpackOperationTable["b"] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfb);
            unpackOperationTable["g"] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfg);
            unpackOperationTable["r"] = new System.Action<MsgPack.Unpacker, UnityEngine_ColorSerializer.UnpackingContext, int, int>(this.UnpackValueOfr);
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[] {
                    "a",
                    "b",
                    "g",
                    "r"};
            this.this_CreateInstanceFromContextDelegate = this.CreateInstanceFromContext;
            this.this_SetUnpackedValueOfaDelegate = this.SetUnpackedValueOfa;
            this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate = UnpackHelpers.UnpackSingleValue;
            this.this_SetUnpackedValueOfbDelegate = this.SetUnpackedValueOfb;
            this.this_SetUnpackedValueOfgDelegate = this.SetUnpackedValueOfg;
            this.this_SetUnpackedValueOfrDelegate = this.SetUnpackedValueOfr;
        }
        
        private void PackValueOfa(MsgPack.Packer packer, UnityEngine.Color objectTree)
        {
            this._serializer0.PackTo(packer, objectTree.a);
        }
        
        private void PackValueOfb(MsgPack.Packer packer, UnityEngine.Color objectTree)
        {
            this._serializer0.PackTo(packer, objectTree.b);
        }
        
        private void PackValueOfg(MsgPack.Packer packer, UnityEngine.Color objectTree)
        {
            this._serializer0.PackTo(packer, objectTree.g);
        }
        
        private void PackValueOfr(MsgPack.Packer packer, UnityEngine.Color objectTree)
        {
            this._serializer0.PackTo(packer, objectTree.r);
        }

        /// <summary>
        ///		Pack specified object into <see cref="Packer"/>.
        /// </summary>
        /// <param name="packer"><see cref="Packer"/> which will be packed <paramref name="objectTree"/>.</param>
        /// <param name="objectTree">Object to be packed.</param>
        protected override void PackToCore(MsgPack.Packer packer, UnityEngine.Color objectTree)
        {
            PackToArrayParameters<UnityEngine.Color> arrayParameters = default(PackToArrayParameters<UnityEngine.Color>);
            arrayParameters.Packer = packer;
            arrayParameters.Target = objectTree;
            arrayParameters.Operations = this._packOperationList;
            PackToMapParameters<UnityEngine.Color> mapParameters = default(PackToMapParameters<UnityEngine.Color>);
            mapParameters.Packer = packer;
            mapParameters.Target = objectTree;
            mapParameters.Operations = this._packOperationTable;
            mapParameters.SerializationContext = this.OwnerContext;
            mapParameters.NullCheckers = this._nullCheckersTable;
            if ((this.OwnerContext.SerializationMethod == SerializationMethod.Array))
            {
                PackHelpers.PackToArray<UnityEngine.Color>(ref arrayParameters);
            }
            else
            {
                PackHelpers.PackToMap<UnityEngine.Color>(ref mapParameters);
            }
        }

        private UnityEngine.Color CreateInstanceFromContext(UnityEngine_ColorSerializer.UnpackingContext unpackingContext)
        {
            UnityEngine.Color instance = default(UnityEngine.Color);
            instance = new UnityEngine.Color();
            instance.a = unpackingContext.a;
            instance.b = unpackingContext.b;
            instance.g = unpackingContext.g;
            instance.r = unpackingContext.r;
            return instance;
        }

        private void SetUnpackedValueOfa(UnityEngine_ColorSerializer.UnpackingContext unpackingContext, float unpackedValue)
        {
            unpackingContext.a = unpackedValue;
        }

        private void UnpackValueOfa(MsgPack.Unpacker unpacker, UnityEngine_ColorSerializer.UnpackingContext unpackingContext, int indexOfItem, int itemsCount)
        {
            UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float> unpackValueParameters = default(UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float>);
            unpackValueParameters.Unpacker = unpacker;
            unpackValueParameters.UnpackingContext = unpackingContext;
            unpackValueParameters.Serializer = this._serializer0;
            unpackValueParameters.ItemsCount = itemsCount;
            unpackValueParameters.Unpacked = indexOfItem;
            unpackValueParameters.TargetObjectType = typeof(float);
            unpackValueParameters.MemberName = "a";
            unpackValueParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            unpackValueParameters.Setter = this.this_SetUnpackedValueOfaDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnityEngine_ColorSerializer.UnpackingContext, float>(ref unpackValueParameters);
        }

        private void SetUnpackedValueOfb(UnityEngine_ColorSerializer.UnpackingContext unpackingContext, float unpackedValue)
        {
            unpackingContext.b = unpackedValue;
        }

        private void UnpackValueOfb(MsgPack.Unpacker unpacker, UnityEngine_ColorSerializer.UnpackingContext unpackingContext, int indexOfItem, int itemsCount)
        {
            UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float> unpackValueParameters = default(UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float>);
            unpackValueParameters.Unpacker = unpacker;
            unpackValueParameters.UnpackingContext = unpackingContext;
            unpackValueParameters.Serializer = this._serializer0;
            unpackValueParameters.ItemsCount = itemsCount;
            unpackValueParameters.Unpacked = indexOfItem;
            unpackValueParameters.TargetObjectType = typeof(float);
            unpackValueParameters.MemberName = "b";
            unpackValueParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            unpackValueParameters.Setter = this.this_SetUnpackedValueOfbDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnityEngine_ColorSerializer.UnpackingContext, float>(ref unpackValueParameters);
        }

        private void SetUnpackedValueOfg(UnityEngine_ColorSerializer.UnpackingContext unpackingContext, float unpackedValue)
        {
            unpackingContext.g = unpackedValue;
        }

        private void UnpackValueOfg(MsgPack.Unpacker unpacker, UnityEngine_ColorSerializer.UnpackingContext unpackingContext, int indexOfItem, int itemsCount)
        {
            UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float> unpackValueParameters = default(UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float>);
            unpackValueParameters.Unpacker = unpacker;
            unpackValueParameters.UnpackingContext = unpackingContext;
            unpackValueParameters.Serializer = this._serializer0;
            unpackValueParameters.ItemsCount = itemsCount;
            unpackValueParameters.Unpacked = indexOfItem;
            unpackValueParameters.TargetObjectType = typeof(float);
            unpackValueParameters.MemberName = "g";
            unpackValueParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            unpackValueParameters.Setter = this.this_SetUnpackedValueOfgDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnityEngine_ColorSerializer.UnpackingContext, float>(ref unpackValueParameters);
        }

        private void SetUnpackedValueOfr(UnityEngine_ColorSerializer.UnpackingContext unpackingContext, float unpackedValue)
        {
            unpackingContext.r = unpackedValue;
        }

        private void UnpackValueOfr(MsgPack.Unpacker unpacker, UnityEngine_ColorSerializer.UnpackingContext unpackingContext, int indexOfItem, int itemsCount)
        {
            UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float> unpackValueParameters = default(UnpackValueTypeValueParameters<UnityEngine_ColorSerializer.UnpackingContext, float>);
            unpackValueParameters.Unpacker = unpacker;
            unpackValueParameters.UnpackingContext = unpackingContext;
            unpackValueParameters.Serializer = this._serializer0;
            unpackValueParameters.ItemsCount = itemsCount;
            unpackValueParameters.Unpacked = indexOfItem;
            unpackValueParameters.TargetObjectType = typeof(float);
            unpackValueParameters.MemberName = "r";
            unpackValueParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            unpackValueParameters.Setter = this.this_SetUnpackedValueOfrDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnityEngine_ColorSerializer.UnpackingContext, float>(ref unpackValueParameters);
        }

        /// <summary>
        ///		Unpack object from <see cref="Unpacker"/>.
        /// </summary>
        /// <param name="unpacker"><see cref="Unpacker"/> which unpacks msgpack serialized binary.</param>
        /// <returns>Unpacked object.</returns>
        protected override UnityEngine.Color UnpackFromCore(MsgPack.Unpacker unpacker)
        {
            UnityEngine_ColorSerializer.UnpackingContext unpackingContext = null;
            float member0 = default(float);
            member0 = 0F;
            float member1 = default(float);
            member1 = 0F;
            float member2 = default(float);
            member2 = 0F;
            float member3 = default(float);
            member3 = 0F;
            unpackingContext = new UnityEngine_ColorSerializer.UnpackingContext(member0, member1, member2, member3);
            if (unpacker.IsArrayHeader)
            {
                return UnpackHelpers.UnpackFromArray<UnityEngine_ColorSerializer.UnpackingContext, UnityEngine.Color>(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._memberNames, this._unpackOperationList);
            }
            else
            {
                return UnpackHelpers.UnpackFromMap<UnityEngine_ColorSerializer.UnpackingContext, UnityEngine.Color>(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._unpackOperationTable);
            }
        }
        
        public class UnpackingContext
        {
            public float a;
            
            public float b;
            
            public float g;
            
            public float r;
            
            public UnpackingContext(float a, float b, float g, float r)
            {
                this.a = a;
                this.b = b;
                this.g = g;
                this.r = r;
            }
        }
    }
}
