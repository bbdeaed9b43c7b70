namespace MsgPack.Serialization.GeneratedSerializers {
    
    
    /// <summary>
    ///    Serializer for the type &apos;Renranix.SmartObject.TransformData&apos;.
    /// </summary>
	#if !MSGPACK_UNITY_STANDARD
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	#endif
    internal class Renranix_SmartObject_TransformDataSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Renranix.SmartObject.TransformData> {
        
        private global::MsgPack.Serialization.MessagePackSerializer<UnityEngine.Vector3> _serializer0;
        
        private global::MsgPack.Serialization.MessagePackSerializer<UnityEngine.Quaternion> _serializer1;
        
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>> _packOperationList;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>> _packOperationTable;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Func<global::Renranix.SmartObject.TransformData, bool>> _nullCheckersTable;
        
        private global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3> this_SetUnpackedValueOfpositionDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Quaternion> this_SetUnpackedValueOfrotationDelegate;
        
        private global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3> this_SetUnpackedValueOfscaleDelegate;
        
        private global::System.Collections.Generic.IList<string> _memberNames;
        
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>> _unpackOperationList;
        
        private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>> _unpackOperationTable;
        
        public Renranix_SmartObject_TransformDataSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<UnityEngine.Vector3>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<UnityEngine.Quaternion>(schema1);
            global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>[] packOperationList = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>[3];
            packOperationList[0] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfposition);
            packOperationList[1] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfrotation);
            packOperationList[2] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfscale);
            this._packOperationList = packOperationList;
            global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>> packOperationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>>(3);
            packOperationTable["position"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfposition);
            packOperationTable["rotation"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfrotation);
            packOperationTable["scale"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.TransformData>(this.PackValueOfscale);
            this._packOperationTable = packOperationTable;
            global::System.Collections.Generic.Dictionary<string, global::System.Func<global::Renranix.SmartObject.TransformData, bool>> nullCheckerTable = new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::Renranix.SmartObject.TransformData, bool>>(0);
            this._nullCheckersTable = nullCheckerTable;
            global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>[] unpackOperationList = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>[3];
            unpackOperationList[0] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfposition);
            unpackOperationList[1] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfrotation);
            unpackOperationList[2] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfscale);
            this._unpackOperationList = unpackOperationList;
            global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>> unpackOperationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>>(3);
            unpackOperationTable["position"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfposition);
            unpackOperationTable["rotation"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfrotation);
            unpackOperationTable["scale"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.TransformData, int, int>(this.UnpackValueOfscale);
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[] {
                    "position",
                    "rotation",
                    "scale"};
            this.this_SetUnpackedValueOfpositionDelegate = new global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3>(this.SetUnpackedValueOfposition);
            this.this_SetUnpackedValueOfrotationDelegate = new global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Quaternion>(this.SetUnpackedValueOfrotation);
            this.this_SetUnpackedValueOfscaleDelegate = new global::System.Action<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3>(this.SetUnpackedValueOfscale);
        }
        
        private void PackValueOfposition(global::MsgPack.Packer packer, global::Renranix.SmartObject.TransformData objectTree) {
            this._serializer0.PackTo(packer, objectTree.position);
        }
        
        private void PackValueOfrotation(global::MsgPack.Packer packer, global::Renranix.SmartObject.TransformData objectTree) {
            this._serializer1.PackTo(packer, objectTree.rotation);
        }
        
        private void PackValueOfscale(global::MsgPack.Packer packer, global::Renranix.SmartObject.TransformData objectTree) {
            this._serializer0.PackTo(packer, objectTree.scale);
        }
        
        protected override void PackToCore(global::MsgPack.Packer packer, global::Renranix.SmartObject.TransformData objectTree) {
            global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.TransformData> packToArrayParam = default(global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.TransformData>);
            packToArrayParam.Packer = packer;
            packToArrayParam.Target = objectTree;
            packToArrayParam.Operations = this._packOperationList;
            global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.TransformData> packMapParam = default(global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.TransformData>);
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
        
        private void SetUnpackedValueOfposition(global::Renranix.SmartObject.TransformData unpackingContext, UnityEngine.Vector3 unpackedValue) {
            unpackingContext.position = unpackedValue;
        }
        
        private void UnpackValueOfposition(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TransformData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer0;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(UnityEngine.Vector3);
            param.MemberName = "position";
            param.DirectRead = null;
            param.Setter = this.this_SetUnpackedValueOfpositionDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfrotation(global::Renranix.SmartObject.TransformData unpackingContext, UnityEngine.Quaternion unpackedValue) {
            unpackingContext.rotation = unpackedValue;
        }
        
        private void UnpackValueOfrotation(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TransformData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Quaternion> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Quaternion>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer1;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(UnityEngine.Quaternion);
            param.MemberName = "rotation";
            param.DirectRead = null;
            param.Setter = this.this_SetUnpackedValueOfrotationDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        private void SetUnpackedValueOfscale(global::Renranix.SmartObject.TransformData unpackingContext, UnityEngine.Vector3 unpackedValue) {
            unpackingContext.scale = unpackedValue;
        }
        
        private void UnpackValueOfscale(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.TransformData unpackingContext, int indexOfItem, int itemsCount) {
            global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3> param = default(global::MsgPack.Serialization.UnpackValueTypeValueParameters<global::Renranix.SmartObject.TransformData, UnityEngine.Vector3>);
            param.Unpacker = unpacker;
            param.UnpackingContext = unpackingContext;
            param.Serializer = this._serializer0;
            param.ItemsCount = itemsCount;
            param.Unpacked = indexOfItem;
            param.TargetObjectType = typeof(UnityEngine.Vector3);
            param.MemberName = "scale";
            param.DirectRead = null;
            param.Setter = this.this_SetUnpackedValueOfscaleDelegate;
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue(ref param);
        }
        
        protected override global::Renranix.SmartObject.TransformData UnpackFromCore(global::MsgPack.Unpacker unpacker) {
            global::Renranix.SmartObject.TransformData result = default(global::Renranix.SmartObject.TransformData);
            result = new global::Renranix.SmartObject.TransformData();
            if (unpacker.IsArrayHeader) {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.TransformData>(), this._memberNames, this._unpackOperationList);
            }
            else {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.TransformData>(), this._unpackOperationTable);
            }
        }
    }
}
