namespace MsgPack.Serialization.GeneratedSerializers {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8." +
        "0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Renranix_SmartObject_Object3DDataSerializer : MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.Object3DData> {
        
        private MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.Object3DData[]> _serializer0;
        
        private MsgPack.Serialization.MessagePackSerializer<string[]> _serializer1;
        
        private MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.Mesh3DData> _serializer2;
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer3;
        
        private MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.TransformData> _serializer4;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>> _packOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>> _packOperationTable;
        
        private System.Collections.Generic.IDictionary<string, System.Func<Renranix.SmartObject.Object3DData, bool>> _nullCheckersTable;
        
        private System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Object3DData[]> this_SetUnpackedValueOfChildrenDelegate;
        
        private System.Action<Renranix.SmartObject.Object3DData, string[]> this_SetUnpackedValueOfMaterialsDelegate;
        
        private System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Mesh3DData> this_SetUnpackedValueOfMeshDelegate;
        
        private System.Action<Renranix.SmartObject.Object3DData, string> this_SetUnpackedValueOfNameDelegate;
        
        private System.Func<MsgPack.Unpacker, System.Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
        
        private System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.TransformData> this_SetUnpackedValueOfTransformDelegate;
        
        private System.Collections.Generic.IList<string> _memberNames;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>> _unpackOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>> _unpackOperationTable;
        
        public Renranix_SmartObject_Object3DDataSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<Renranix.SmartObject.Object3DData[]>(schema0);
            MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<string[]>(schema1);
            MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<Renranix.SmartObject.Mesh3DData>(schema2);
            MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<string>(schema3);
            MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            this._serializer4 = context.GetSerializer<Renranix.SmartObject.TransformData>(schema4);
            System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>[] packOperationList = default(System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>[]);
            packOperationList = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>[5];
            packOperationList[0] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfChildren);
            packOperationList[1] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfMaterials);
            packOperationList[2] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfMesh);
            packOperationList[3] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfName);
            packOperationList[4] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfTransform);
            this._packOperationList = packOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>> packOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>>);
            packOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>>(5);
            packOperationTable["Children"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfChildren);
            packOperationTable["Materials"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfMaterials);
            packOperationTable["Mesh"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfMesh);
            packOperationTable["Name"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfName);
            packOperationTable["Transform"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DData>(this.PackValueOfTransform);
            this._packOperationTable = packOperationTable;
            System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DData, bool>> nullCheckerTable = default(System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DData, bool>>);
            nullCheckerTable = new System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DData, bool>>(5);
            nullCheckerTable["Children"] = new System.Func<Renranix.SmartObject.Object3DData, bool>(this.IsChildrenNull);
            nullCheckerTable["Materials"] = new System.Func<Renranix.SmartObject.Object3DData, bool>(this.IsMaterialsNull);
            nullCheckerTable["Mesh"] = new System.Func<Renranix.SmartObject.Object3DData, bool>(this.IsMeshNull);
            nullCheckerTable["Name"] = new System.Func<Renranix.SmartObject.Object3DData, bool>(this.IsNameNull);
            nullCheckerTable["Transform"] = new System.Func<Renranix.SmartObject.Object3DData, bool>(this.IsTransformNull);
            this._nullCheckersTable = nullCheckerTable;
            System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>[] unpackOperationList = default(System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>[]);
            unpackOperationList = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>[5];
            unpackOperationList[0] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfChildren);
            unpackOperationList[1] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfMaterials);
            unpackOperationList[2] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfMesh);
            unpackOperationList[3] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfName);
            unpackOperationList[4] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfTransform);
            this._unpackOperationList = unpackOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>> unpackOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>>);
            unpackOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>>(5);
            unpackOperationTable["Children"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfChildren);
            unpackOperationTable["Materials"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfMaterials);
            unpackOperationTable["Mesh"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfMesh);
            unpackOperationTable["Name"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfName);
            unpackOperationTable["Transform"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DData, int, int>(this.UnpackValueOfTransform);
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[] {
                    "Children",
                    "Materials",
                    "Mesh",
                    "Name",
                    "Transform"};
            this.this_SetUnpackedValueOfChildrenDelegate = new System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Object3DData[]>(this.SetUnpackedValueOfChildren);
            this.this_SetUnpackedValueOfMaterialsDelegate = new System.Action<Renranix.SmartObject.Object3DData, string[]>(this.SetUnpackedValueOfMaterials);
            this.this_SetUnpackedValueOfMeshDelegate = new System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Mesh3DData>(this.SetUnpackedValueOfMesh);
            this.this_SetUnpackedValueOfNameDelegate = new System.Action<Renranix.SmartObject.Object3DData, string>(this.SetUnpackedValueOfName);
            this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new System.Func<MsgPack.Unpacker, System.Type, string, string>(MsgPack.Serialization.UnpackHelpers.UnpackStringValue);
            this.this_SetUnpackedValueOfTransformDelegate = new System.Action<Renranix.SmartObject.Object3DData, Renranix.SmartObject.TransformData>(this.SetUnpackedValueOfTransform);
        }
        
        private void PackValueOfChildren(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            this._serializer0.PackTo(packer, objectTree.Children);
        }

        private bool IsChildrenNull(Renranix.SmartObject.Object3DData objectTree) {
            return (objectTree.Children == null);
        }
        
        private void PackValueOfMaterials(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            this._serializer1.PackTo(packer, objectTree.Materials);
        }

        private bool IsMaterialsNull(Renranix.SmartObject.Object3DData objectTree) {
            return (objectTree.Materials == null);
        }
        
        private void PackValueOfMesh(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            this._serializer2.PackTo(packer, objectTree.Mesh);
        }

        private bool IsMeshNull(Renranix.SmartObject.Object3DData objectTree) {
            return (objectTree.Mesh == null);
        }
        
        private void PackValueOfName(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            this._serializer3.PackTo(packer, objectTree.Name);
        }

        private bool IsNameNull(Renranix.SmartObject.Object3DData objectTree) {
            return (objectTree.Name == null);
        }
        
        private void PackValueOfTransform(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            this._serializer4.PackTo(packer, objectTree.Transform);
        }

        private bool IsTransformNull(Renranix.SmartObject.Object3DData objectTree) {
            return (objectTree.Transform == null);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Renranix.SmartObject.Object3DData objectTree) {
            MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.Object3DData> packHelperParameters = default(MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.Object3DData>);
            packHelperParameters.@Packer = packer;
            packHelperParameters.@Target = objectTree;
            packHelperParameters.@Operations = this._packOperationList;
            MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.Object3DData> packToMapParameters = default(MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.Object3DData>);
            packToMapParameters.@Packer = packer;
            packToMapParameters.@Target = objectTree;
            packToMapParameters.@Operations = this._packOperationTable;
            packToMapParameters.@SerializationContext = this.OwnerContext;
            packToMapParameters.@NullCheckers = this._nullCheckersTable;
            if ((this.OwnerContext.SerializationMethod == MsgPack.Serialization.SerializationMethod.Array)) {
                MsgPack.Serialization.PackHelpers.PackToArray(ref packHelperParameters);
            }
            else {
                MsgPack.Serialization.PackHelpers.PackToMap(ref packToMapParameters);
            }
        }
        
        private void SetUnpackedValueOfChildren(Renranix.SmartObject.Object3DData unpackingContext, Renranix.SmartObject.Object3DData[] unpackedValue) {
            unpackingContext.Children = unpackedValue;
        }
        
        private void UnpackValueOfChildren(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DData unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Object3DData[]> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Object3DData[]>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer0;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(Renranix.SmartObject.Object3DData[]);
            unpackHelperParameters.@MemberName = "Children";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = null;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfChildrenDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        private void SetUnpackedValueOfMaterials(Renranix.SmartObject.Object3DData unpackingContext, string[] unpackedValue) {
            unpackingContext.Materials = unpackedValue;
        }
        
        private void UnpackValueOfMaterials(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DData unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, string[]> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, string[]>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer1;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(string[]);
            unpackHelperParameters.@MemberName = "Materials";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = null;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfMaterialsDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        private void SetUnpackedValueOfMesh(Renranix.SmartObject.Object3DData unpackingContext, Renranix.SmartObject.Mesh3DData unpackedValue) {
            unpackingContext.Mesh = unpackedValue;
        }
        
        private void UnpackValueOfMesh(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DData unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Mesh3DData> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.Mesh3DData>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer2;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(Renranix.SmartObject.Mesh3DData);
            unpackHelperParameters.@MemberName = "Mesh";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = null;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfMeshDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        private void SetUnpackedValueOfName(Renranix.SmartObject.Object3DData unpackingContext, string unpackedValue) {
            unpackingContext.Name = unpackedValue;
        }
        
        private void UnpackValueOfName(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DData unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, string> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, string>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer3;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(string);
            unpackHelperParameters.@MemberName = "Name";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfNameDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        private void SetUnpackedValueOfTransform(Renranix.SmartObject.Object3DData unpackingContext, Renranix.SmartObject.TransformData unpackedValue) {
            unpackingContext.Transform = unpackedValue;
        }
        
        private void UnpackValueOfTransform(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DData unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.TransformData> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DData, Renranix.SmartObject.TransformData>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer4;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(Renranix.SmartObject.TransformData);
            unpackHelperParameters.@MemberName = "Transform";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = null;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfTransformDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        protected override Renranix.SmartObject.Object3DData UnpackFromCore(MsgPack.Unpacker unpacker) {
            Renranix.SmartObject.Object3DData result = default(Renranix.SmartObject.Object3DData);
            result = new Renranix.SmartObject.Object3DData();
            if (unpacker.IsArrayHeader) {
                return MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.Object3DData>(), this._memberNames, this._unpackOperationList);
            }
            else {
                return MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.Object3DData>(), this._unpackOperationTable);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8." +
        "0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Renranix_SmartObject_ObjectMetadataSerializer : MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.ObjectMetadata> {
        
        private MsgPack.Serialization.MessagePackSerializer<string> _serializer0;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>> _packOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>> _packOperationTable;
        
        private System.Collections.Generic.IDictionary<string, System.Func<Renranix.SmartObject.ObjectMetadata, bool>> _nullCheckersTable;
        
        private System.Action<Renranix.SmartObject.ObjectMetadata, string> this_SetUnpackedValueOfDummyDelegate;
        
        private System.Func<MsgPack.Unpacker, System.Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
        
        private System.Collections.Generic.IList<string> _memberNames;
        
        private System.Collections.Generic.IList<System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>> _unpackOperationList;
        
        private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>> _unpackOperationTable;
        
        public Renranix_SmartObject_ObjectMetadataSerializer(MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<string>(schema0);
            System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>[] packOperationList = default(System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>[]);
            packOperationList = new System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>[1];
            packOperationList[0] = new System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>(this.PackValueOfDummy);
            this._packOperationList = packOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>> packOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>>);
            packOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>>(1);
            packOperationTable["Dummy"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.ObjectMetadata>(this.PackValueOfDummy);
            this._packOperationTable = packOperationTable;
            System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.ObjectMetadata, bool>> nullCheckerTable = default(System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.ObjectMetadata, bool>>);
            nullCheckerTable = new System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.ObjectMetadata, bool>>(1);
            nullCheckerTable["Dummy"] = new System.Func<Renranix.SmartObject.ObjectMetadata, bool>(this.IsDummyNull);
            this._nullCheckersTable = nullCheckerTable;
            System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>[] unpackOperationList = default(System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>[]);
            unpackOperationList = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>[1];
            unpackOperationList[0] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>(this.UnpackValueOfDummy);
            this._unpackOperationList = unpackOperationList;
            System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>> unpackOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>>);
            unpackOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>>(1);
            unpackOperationTable["Dummy"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.ObjectMetadata, int, int>(this.UnpackValueOfDummy);
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[] {
                    "Dummy"};
            this.this_SetUnpackedValueOfDummyDelegate = new System.Action<Renranix.SmartObject.ObjectMetadata, string>(this.SetUnpackedValueOfDummy);
            this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new System.Func<MsgPack.Unpacker, System.Type, string, string>(MsgPack.Serialization.UnpackHelpers.UnpackStringValue);
        }
        
        private void PackValueOfDummy(MsgPack.Packer packer, Renranix.SmartObject.ObjectMetadata objectTree) {
            this._serializer0.PackTo(packer, objectTree.Dummy);
        }

        private bool IsDummyNull(Renranix.SmartObject.ObjectMetadata objectTree) {
            return (objectTree.Dummy == null);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, Renranix.SmartObject.ObjectMetadata objectTree) {
            MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.ObjectMetadata> packHelperParameters = default(MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.ObjectMetadata>);
            packHelperParameters.@Packer = packer;
            packHelperParameters.@Target = objectTree;
            packHelperParameters.@Operations = this._packOperationList;
            MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.ObjectMetadata> packToMapParameters = default(MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.ObjectMetadata>);
            packToMapParameters.@Packer = packer;
            packToMapParameters.@Target = objectTree;
            packToMapParameters.@Operations = this._packOperationTable;
            packToMapParameters.@SerializationContext = this.OwnerContext;
            packToMapParameters.@NullCheckers = this._nullCheckersTable;
            if ((this.OwnerContext.SerializationMethod == MsgPack.Serialization.SerializationMethod.Array)) {
                MsgPack.Serialization.PackHelpers.PackToArray(ref packHelperParameters);
            }
            else {
                MsgPack.Serialization.PackHelpers.PackToMap(ref packToMapParameters);
            }
        }
        
        private void SetUnpackedValueOfDummy(Renranix.SmartObject.ObjectMetadata unpackingContext, string unpackedValue) {
            unpackingContext.Dummy = unpackedValue;
        }
        
        private void UnpackValueOfDummy(MsgPack.Unpacker unpacker, Renranix.SmartObject.ObjectMetadata unpackingContext, int indexOfItem, int itemsCount) {
            MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.ObjectMetadata, string> unpackHelperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.ObjectMetadata, string>);
            unpackHelperParameters.@Unpacker = unpacker;
            unpackHelperParameters.@UnpackingContext = unpackingContext;
            unpackHelperParameters.@Serializer = this._serializer0;
            unpackHelperParameters.@ItemsCount = itemsCount;
            unpackHelperParameters.@Unpacked = indexOfItem;
            unpackHelperParameters.@TargetObjectType = typeof(string);
            unpackHelperParameters.@MemberName = "Dummy";
            unpackHelperParameters.@NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
            unpackHelperParameters.@DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
            unpackHelperParameters.@Setter = this.this_SetUnpackedValueOfDummyDelegate;
            MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
        }
        
        protected override Renranix.SmartObject.ObjectMetadata UnpackFromCore(MsgPack.Unpacker unpacker) {
            Renranix.SmartObject.ObjectMetadata result = default(Renranix.SmartObject.ObjectMetadata);
            result = new Renranix.SmartObject.ObjectMetadata();
            if (unpacker.IsArrayHeader) {
                return MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.ObjectMetadata>(), this._memberNames, this._unpackOperationList);
            }
            else {
                return MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.ObjectMetadata>(), this._unpackOperationTable);
            }
        }
    }
}
