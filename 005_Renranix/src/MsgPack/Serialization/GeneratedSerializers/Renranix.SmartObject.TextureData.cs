namespace MsgPack.Serialization.GeneratedSerializers {
    
    
    /// <summary>
    ///    Serializer for the type &apos;Renranix.SmartObject.TextureData&apos;.
    /// </summary>
	#if !MSGPACK_UNITY_STANDARD
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	#endif
    internal class Renranix_SmartObject_TextureDataSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Renranix.SmartObject.TextureData> {
        
        private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer0;
        
        private global::MsgPack.Serialization.MessagePackSerializer<int> _serializer1;
        
        private global::MsgPack.Serialization.MessagePackSerializer<byte[]> _serializer2;
        
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>> _packOperationList;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>> _packOperationTable;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Func<global::Renranix.SmartObject.TextureData, bool>> _nullCheckersTable;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, string> this_SetUnpackedValueOfByteHashDelegate;
        
        private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, int> this_SetUnpackedValueOfFormatDelegate;
        
        private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, int> MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, int> this_SetUnpackedValueOfHeightDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, string> this_SetUnpackedValueOfNameDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, byte[]> this_SetUnpackedValueOfRawBytesDelegate;
        
        private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, byte[]> MsgPack_Serialization_UnpackHelpers_UnpackBinaryValueDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TextureData, int> this_SetUnpackedValueOfWidthDelegate;
        
        private global::System.Collections.Generic.IList<string> _memberNames;
        
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>> _unpackOperationList;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>> _unpackOperationTable;
        
        public Renranix_SmartObject_TextureDataSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<string>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<int>(schema1);
            global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<byte[]>(schema2);
            global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>[] packOperationList = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>[6];
            packOperationList[0] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfByteHash);
            packOperationList[1] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfFormat);
            packOperationList[2] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfHeight);
            packOperationList[3] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfName);
            packOperationList[4] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfRawBytes);
            packOperationList[5] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfWidth);
            this._packOperationList = packOperationList;
            global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>> packOperationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>>(6);
            packOperationTable["ByteHash"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfByteHash);
            packOperationTable["Format"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfFormat);
            packOperationTable["Height"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfHeight);
            packOperationTable["Name"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfName);
            packOperationTable["RawBytes"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfRawBytes);
            packOperationTable["Width"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TextureData>(this.PackValueOfWidth);
            this._packOperationTable = packOperationTable;
            global::System.Collections.Generic.Dictionary<string, global::System.Func<global::Renranix.SmartObject.TextureData, bool>> nullCheckerTable = new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::Renranix.SmartObject.TextureData, bool>>(3);
            nullCheckerTable["ByteHash"] = new global::System.Func<global::Renranix.SmartObject.TextureData, bool>(this.IsByteHashNull);
            nullCheckerTable["Name"] = new global::System.Func<global::Renranix.SmartObject.TextureData, bool>(this.IsNameNull);
            nullCheckerTable["RawBytes"] = new global::System.Func<global::Renranix.SmartObject.TextureData, bool>(this.IsRawBytesNull);
            this._nullCheckersTable = nullCheckerTable;
            global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>[] unpackOperationList = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>[6];
            unpackOperationList[0] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfByteHash);
            unpackOperationList[1] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfFormat);
            unpackOperationList[2] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfHeight);
            unpackOperationList[3] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfName);
            unpackOperationList[4] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfRawBytes);
            unpackOperationList[5] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfWidth);
            this._unpackOperationList = unpackOperationList;
            global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>> unpackOperationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>>(6);
            unpackOperationTable["ByteHash"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfByteHash);
            unpackOperationTable["Format"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfFormat);
            unpackOperationTable["Height"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfHeight);
            unpackOperationTable["Name"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfName);
            unpackOperationTable["RawBytes"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfRawBytes);
            unpackOperationTable["Width"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TextureData, int, int>(this.UnpackValueOfWidth);
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[] {
                    "ByteHash",
                    "Format",
                    "Height",
                    "Name",
                    "RawBytes",
                    "Width"};
            this.this_SetUnpackedValueOfByteHashDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, string>(this.SetUnpackedValueOfByteHash);
            this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, string>(global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue);
            this.this_SetUnpackedValueOfFormatDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, int>(this.SetUnpackedValueOfFormat);
            this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, int>(global::MsgPack.Serialization.UnpackHelpers.UnpackInt32Value);
            this.this_SetUnpackedValueOfHeightDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, int>(this.SetUnpackedValueOfHeight);
            this.this_SetUnpackedValueOfNameDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, string>(this.SetUnpackedValueOfName);
            this.this_SetUnpackedValueOfRawBytesDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, byte[]>(this.SetUnpackedValueOfRawBytes);
            this.MsgPack_Serialization_UnpackHelpers_UnpackBinaryValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, byte[]>(global::MsgPack.Serialization.UnpackHelpers.UnpackBinaryValue);
            this.this_SetUnpackedValueOfWidthDelegate = new global::System.Action<global::Renranix.SmartObject.TextureData, int>(this.SetUnpackedValueOfWidth);
        }
        
        private void PackValueOfByteHash(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer0.PackTo(packer, objectTree.ByteHash);
        }
        
        private bool IsByteHashNull(global::Renranix.SmartObject.TextureData objectTree) {
            return (objectTree.ByteHash == null);
        }
        
        private void PackValueOfFormat(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer1.PackTo(packer, objectTree.Format);
        }
        
        private void PackValueOfHeight(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer1.PackTo(packer, objectTree.Height);
        }
        
        private void PackValueOfName(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer0.PackTo(packer, objectTree.Name);
        }
        
        private bool IsNameNull(global::Renranix.SmartObject.TextureData objectTree) {
            return (objectTree.Name == null);
        }
        
        private void PackValueOfRawBytes(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer2.PackTo(packer, objectTree.RawBytes);
        }
        
        private bool IsRawBytesNull(global::Renranix.SmartObject.TextureData objectTree) {
            return (objectTree.RawBytes == null);
        }
        
        private void PackValueOfWidth(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            this._serializer1.PackTo(packer, objectTree.Width);
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::Renranix.SmartObject.TextureData objectTree) {
            global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.TextureData> packToArrayParam = default(global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.TextureData>);
            packToArrayParam.Packer = packer;
            packToArrayParam.Target = objectTree;
            packToArrayParam.Operations = this._packOperationList;
            global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.TextureData> packMapParam = default(global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.TextureData>);
            packMapParam.Packer = packer;
            packMapParam.Target = objectTree;
            packMapParam.Operations = this._packOperationTable;
            packMapParam.SerializationContext = this.OwnerContext;
            packMapParam.NullCheckers = this._nullCheckersTable;
            if ((this.OwnerContext.SerializationMethod == global::MsgPack.Serialization.SerializationMethod.Array)) {
                global::MsgPack.Serialization.PackHelpers.PackToArray(ref packToArrayParam);
            }
            else {
                global::MsgPack.Serialization.PackHelpers.PackToMap(ref packMapParam);
            }
        }
        
        private void SetUnpackedValueOfByteHash(global::Renranix.SmartObject.TextureData unpackingContext, string unpackedValue) {
            unpackingContext.ByteHash = unpackedValue;
        }
        
        private void UnpackValueOfByteHash(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, string> param = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, string>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer0;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(string);
            param.MemberName = "ByteHash";
            param.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfByteHashDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfFormat(global::Renranix.SmartObject.TextureData unpackingContext, int unpackedValue) {
            unpackingContext.Format = unpackedValue;
        }
        
        private void UnpackValueOfFormat(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer1;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(int);
            param.MemberName = "Format";
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfFormatDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfHeight(global::Renranix.SmartObject.TextureData unpackingContext, int unpackedValue) {
            unpackingContext.Height = unpackedValue;
        }
        
        private void UnpackValueOfHeight(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer1;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(int);
            param.MemberName = "Height";
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfHeightDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfName(global::Renranix.SmartObject.TextureData unpackingContext, string unpackedValue) {
            unpackingContext.Name = unpackedValue;
        }
        
        private void UnpackValueOfName(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, string> param = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, string>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer0;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(string);
            param.MemberName = "Name";
            param.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfNameDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfRawBytes(global::Renranix.SmartObject.TextureData unpackingContext, byte[] unpackedValue) {
            unpackingContext.RawBytes = unpackedValue;
        }
        
        private void UnpackValueOfRawBytes(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, byte[]> param = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.TextureData, byte[]>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer2;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(byte[]);
            param.MemberName = "RawBytes";
            param.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackBinaryValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfRawBytesDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfWidth(global::Renranix.SmartObject.TextureData unpackingContext, int unpackedValue) {
            unpackingContext.Width = unpackedValue;
        }
        
        private void UnpackValueOfWidth(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TextureData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TextureData, int>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer1;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(int);
            param.MemberName = "Width";
            param.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
            param.Setter = this.this_SetUnpackedValueOfWidthDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        protected override global::Renranix.SmartObject.TextureData UnpackFromCore(global::MsgPack.Unpacker unpacker) {
            global::Renranix.SmartObject.TextureData result = default(global::Renranix.SmartObject.TextureData);
            result = new global::Renranix.SmartObject.TextureData();
            if (unpacker.IsArrayHeader) {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.TextureData>(), this._memberNames, this._unpackOperationList);
            }
            else {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.TextureData>(), this._unpackOperationTable);
            }
        }
    }
}
