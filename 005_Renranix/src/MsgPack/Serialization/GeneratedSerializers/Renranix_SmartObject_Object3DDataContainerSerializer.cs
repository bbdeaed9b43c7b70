namespace MsgPack.Serialization.GeneratedSerializers
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	internal class Renranix_SmartObject_Object3DDataContainerSerializer : MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.Object3DDataContainer>
	{
		
		private MsgPack.Serialization.MessagePackSerializer<System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>> _serializer0;
		
		private MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.ObjectMetadata> _serializer1;
		
		private MsgPack.Serialization.MessagePackSerializer<Renranix.SmartObject.Object3DData> _serializer2;
		
		private MsgPack.Serialization.MessagePackSerializer<System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>> _serializer3;
		
		private System.Collections.Generic.IList<System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>> _packOperationList;
		
		private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>> _packOperationTable;
		
		private System.Collections.Generic.IDictionary<string, System.Func<Renranix.SmartObject.Object3DDataContainer, bool>> _nullCheckersTable;
		
		private System.Action<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>> this_SetUnpackedValueOfMaterialsDelegate;
		
		private System.Action<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.ObjectMetadata> this_SetUnpackedValueOfMetadataDelegate;
		
		private System.Action<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.Object3DData> this_SetUnpackedValueOfObjectDataDelegate;
		
		private System.Action<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>> this_SetUnpackedValueOfTexturesDelegate;
		
		private System.Collections.Generic.IList<string> _memberNames;
		
		private System.Collections.Generic.IList<System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>> _unpackOperationList;
		
		private System.Collections.Generic.IDictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>> _unpackOperationTable;
		
		public Renranix_SmartObject_Object3DDataContainerSerializer(MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>>(schema0);
			MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<Renranix.SmartObject.ObjectMetadata>(schema1);
			MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<Renranix.SmartObject.Object3DData>(schema2);
			MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
			schema3 = null;
			this._serializer3 = context.GetSerializer<System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>>(schema3);
			System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>[] packOperationList = default(System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>[]);
			packOperationList = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>[4];
			packOperationList[0] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfMaterials);
			packOperationList[1] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfMetadata);
			packOperationList[2] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfObjectData);
			packOperationList[3] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfTextures);
			this._packOperationList = packOperationList;
			System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>> packOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>>);
			packOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>>(4);
			packOperationTable["Materials"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfMaterials);
			packOperationTable["Metadata"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfMetadata);
			packOperationTable["ObjectData"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfObjectData);
			packOperationTable["Textures"] = new System.Action<MsgPack.Packer, Renranix.SmartObject.Object3DDataContainer>(this.PackValueOfTextures);
			this._packOperationTable = packOperationTable;
			System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DDataContainer, bool>> nullCheckerTable = default(System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DDataContainer, bool>>);
			nullCheckerTable = new System.Collections.Generic.Dictionary<string, System.Func<Renranix.SmartObject.Object3DDataContainer, bool>>(4);
			nullCheckerTable["Materials"] = new System.Func<Renranix.SmartObject.Object3DDataContainer, bool>(this.IsMaterialsNull);
			nullCheckerTable["Metadata"] = new System.Func<Renranix.SmartObject.Object3DDataContainer, bool>(this.IsMetadataNull);
			nullCheckerTable["ObjectData"] = new System.Func<Renranix.SmartObject.Object3DDataContainer, bool>(this.IsObjectDataNull);
			nullCheckerTable["Textures"] = new System.Func<Renranix.SmartObject.Object3DDataContainer, bool>(this.IsTexturesNull);
			this._nullCheckersTable = nullCheckerTable;
			System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>[] unpackOperationList = default(System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>[]);
			unpackOperationList = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>[4];
			unpackOperationList[0] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfMaterials);
			unpackOperationList[1] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfMetadata);
			unpackOperationList[2] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfObjectData);
			unpackOperationList[3] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfTextures);
			this._unpackOperationList = unpackOperationList;
			System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>> unpackOperationTable = default(System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>>);
			unpackOperationTable = new System.Collections.Generic.Dictionary<string, System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>>(4);
			unpackOperationTable["Materials"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfMaterials);
			unpackOperationTable["Metadata"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfMetadata);
			unpackOperationTable["ObjectData"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfObjectData);
			unpackOperationTable["Textures"] = new System.Action<MsgPack.Unpacker, Renranix.SmartObject.Object3DDataContainer, int, int>(this.UnpackValueOfTextures);
			this._unpackOperationTable = unpackOperationTable;
			this._memberNames = new string[] {
					"Materials",
					"Metadata",
					"ObjectData",
					"Textures"};
			this.this_SetUnpackedValueOfMaterialsDelegate = new System.Action<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>>(this.SetUnpackedValueOfMaterials);
			this.this_SetUnpackedValueOfMetadataDelegate = new System.Action<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.ObjectMetadata>(this.SetUnpackedValueOfMetadata);
			this.this_SetUnpackedValueOfObjectDataDelegate = new System.Action<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.Object3DData>(this.SetUnpackedValueOfObjectData);
			this.this_SetUnpackedValueOfTexturesDelegate = new System.Action<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>>(this.SetUnpackedValueOfTextures);
		}

		private void PackValueOfMaterials(MsgPack.Packer packer, Renranix.SmartObject.Object3DDataContainer objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.Materials);
		}
		
		private bool IsMaterialsNull(Renranix.SmartObject.Object3DDataContainer objectTree)
		{
            return objectTree.Materials == null;
		}
		
		private void PackValueOfMetadata(MsgPack.Packer packer, Renranix.SmartObject.Object3DDataContainer objectTree)
		{
			this._serializer1.PackTo(packer, objectTree.Metadata);
		}
		
		private bool IsMetadataNull(Renranix.SmartObject.Object3DDataContainer objectTree)
		{
            return objectTree.Metadata == null;
		}
		
		private void PackValueOfObjectData(MsgPack.Packer packer, Renranix.SmartObject.Object3DDataContainer objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.ObjectData);
		}
		
		private bool IsObjectDataNull(Renranix.SmartObject.Object3DDataContainer objectTree)
		{
            return objectTree.ObjectData == null;
		}
		
		private void PackValueOfTextures(MsgPack.Packer packer, Renranix.SmartObject.Object3DDataContainer objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.Textures);
		}
		
		private bool IsTexturesNull(Renranix.SmartObject.Object3DDataContainer objectTree)
		{
            return objectTree.Textures == null;
		}
		
		protected override void PackToCore(MsgPack.Packer packer, Renranix.SmartObject.Object3DDataContainer objectTree)
		{
			MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.Object3DDataContainer> packHelperParameters = default(MsgPack.Serialization.PackToArrayParameters<Renranix.SmartObject.Object3DDataContainer>);
			packHelperParameters.Packer = packer;
			packHelperParameters.Target = objectTree;
			packHelperParameters.Operations = this._packOperationList;
			MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.Object3DDataContainer> packHelperParameters0 = default(MsgPack.Serialization.PackToMapParameters<Renranix.SmartObject.Object3DDataContainer>);
			packHelperParameters0.Packer = packer;
			packHelperParameters0.Target = objectTree;
			packHelperParameters0.Operations = this._packOperationTable;
			packHelperParameters0.SerializationContext = base.OwnerContext;
			packHelperParameters0.NullCheckers = this._nullCheckersTable;
			if ((base.OwnerContext.SerializationMethod == MsgPack.Serialization.SerializationMethod.Array))
			{
				MsgPack.Serialization.PackHelpers.PackToArray(ref packHelperParameters);
			}
			else
			{
				MsgPack.Serialization.PackHelpers.PackToMap(ref packHelperParameters0);
			}
		}
		
		private void SetUnpackedValueOfMaterials(Renranix.SmartObject.Object3DDataContainer unpackingContext, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData> unpackedValue)
		{
			unpackingContext.Materials = unpackedValue;
		}
		
		private void UnpackValueOfMaterials(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DDataContainer unpackingContext, int indexOfItem, int itemsCount)
		{
			MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>> helperParameters = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer0;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(System.Collections.Generic.Dictionary<string, Renranix.SmartObject.MaterialData>);
			helperParameters.MemberName = "Materials";
			helperParameters.NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfMaterialsDelegate;
			MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfMetadata(Renranix.SmartObject.Object3DDataContainer unpackingContext, Renranix.SmartObject.ObjectMetadata unpackedValue)
		{
			unpackingContext.Metadata = unpackedValue;
		}
		
		private void UnpackValueOfMetadata(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DDataContainer unpackingContext, int indexOfItem, int itemsCount)
		{
			MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.ObjectMetadata> helperParameters0 = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.ObjectMetadata>);
			helperParameters0.Unpacker = unpacker;
			helperParameters0.UnpackingContext = unpackingContext;
			helperParameters0.Serializer = this._serializer1;
			helperParameters0.ItemsCount = itemsCount;
			helperParameters0.Unpacked = indexOfItem;
			helperParameters0.TargetObjectType = typeof(Renranix.SmartObject.ObjectMetadata);
			helperParameters0.MemberName = "Metadata";
			helperParameters0.NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters0.DirectRead = null;
			helperParameters0.Setter = this.this_SetUnpackedValueOfMetadataDelegate;
			MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters0);
		}
		
		private void SetUnpackedValueOfObjectData(Renranix.SmartObject.Object3DDataContainer unpackingContext, Renranix.SmartObject.Object3DData unpackedValue)
		{
			unpackingContext.ObjectData = unpackedValue;
		}
		
		private void UnpackValueOfObjectData(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DDataContainer unpackingContext, int indexOfItem, int itemsCount)
		{
			MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.Object3DData> helperParameters1 = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, Renranix.SmartObject.Object3DData>);
			helperParameters1.Unpacker = unpacker;
			helperParameters1.UnpackingContext = unpackingContext;
			helperParameters1.Serializer = this._serializer2;
			helperParameters1.ItemsCount = itemsCount;
			helperParameters1.Unpacked = indexOfItem;
			helperParameters1.TargetObjectType = typeof(Renranix.SmartObject.Object3DData);
			helperParameters1.MemberName = "ObjectData";
			helperParameters1.NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters1.DirectRead = null;
			helperParameters1.Setter = this.this_SetUnpackedValueOfObjectDataDelegate;
			MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters1);
		}
		
		private void SetUnpackedValueOfTextures(Renranix.SmartObject.Object3DDataContainer unpackingContext, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData> unpackedValue)
		{
			unpackingContext.Textures = unpackedValue;
		}
		
		private void UnpackValueOfTextures(MsgPack.Unpacker unpacker, Renranix.SmartObject.Object3DDataContainer unpackingContext, int indexOfItem, int itemsCount)
		{
			MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>> helperParameters2 = default(MsgPack.Serialization.UnpackReferenceTypeValueParameters<Renranix.SmartObject.Object3DDataContainer, System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>>);
			helperParameters2.Unpacker = unpacker;
			helperParameters2.UnpackingContext = unpackingContext;
			helperParameters2.Serializer = this._serializer3;
			helperParameters2.ItemsCount = itemsCount;
			helperParameters2.Unpacked = indexOfItem;
			helperParameters2.TargetObjectType = typeof(System.Collections.Generic.Dictionary<string, Renranix.SmartObject.TextureData>);
			helperParameters2.MemberName = "Textures";
			helperParameters2.NilImplication = MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters2.DirectRead = null;
			helperParameters2.Setter = this.this_SetUnpackedValueOfTexturesDelegate;
			MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters2);
		}
		
		protected override Renranix.SmartObject.Object3DDataContainer UnpackFromCore(MsgPack.Unpacker unpacker)
		{
			Renranix.SmartObject.Object3DDataContainer result = default(Renranix.SmartObject.Object3DDataContainer);
			result = new Renranix.SmartObject.Object3DDataContainer();
			if (unpacker.IsArrayHeader)
			{
				return MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.Object3DDataContainer>(), this._memberNames, this._unpackOperationList);
			}
			else
			{
				return MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, MsgPack.Serialization.UnpackHelpers.GetIdentity<Renranix.SmartObject.Object3DDataContainer>(), this._unpackOperationTable);
			}
		}
	}
}
