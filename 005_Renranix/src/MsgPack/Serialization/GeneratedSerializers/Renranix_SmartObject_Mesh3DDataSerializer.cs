#pragma warning disable 1591

namespace MsgPack.Serialization.GeneratedSerializers
{
	/// <summary>
	///		Serializer for <see cref="Renranix.SmartObject.Mesh3DData" />.
	/// </summary>
	/// <remarks>
	///		This class supports following schemata.
	///		
	///		Index | Name
	///		----- | ----
	///		0     | Normals
	///		1     | Tangents
	///		2     | TrianglesLst
	///		3     | UVs
	///		4     | Vertices
	/// </remarks>
	/// <exclude />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Renranix_SmartObject_Mesh3DDataSerializer : global::MsgPack.Serialization.MessagePackSerializer< global::Renranix.SmartObject.Mesh3DData >
	{
		// Resolved dependent serializers.
		private readonly global::MsgPack.Serialization.MessagePackSerializer< global::UnityEngine.Vector3[] > _serializer0;
		private readonly global::MsgPack.Serialization.MessagePackSerializer< global::UnityEngine.Vector4[] > _serializer1;
		private readonly global::MsgPack.Serialization.MessagePackSerializer< global::System.Collections.Generic.List< int[] > > _serializer2;
		private readonly global::MsgPack.Serialization.MessagePackSerializer< global::UnityEngine.Vector2[] > _serializer3;

		private readonly global::System.Collections.Generic.IList< global::System.Action< global::MsgPack.Packer, global::Renranix.SmartObject.Mesh3DData > > _packOperationList;
		private readonly global::System.Collections.Generic.IDictionary< string, global::System.Action< global::MsgPack.Packer, global::Renranix.SmartObject.Mesh3DData > > _packOperationTable;
		private readonly global::System.Collections.Generic.IDictionary< string, global::System.Func< global::Renranix.SmartObject.Mesh3DData, bool > > _nullCheckersTable;
		private readonly global::System.Collections.Generic.IList< string > _memberNames;
		private readonly global::System.Collections.Generic.IList< global::System.Action< global::MsgPack.Unpacker, global::Renranix.SmartObject.Mesh3DData, int, int > > _unpackOperationList;
		private readonly global::System.Collections.Generic.IDictionary< string, global::System.Action< global::MsgPack.Unpacker, global::Renranix.SmartObject.Mesh3DData, int, int > > _unpackOperationTable;
		
		// Object.
		/// <summary>
		///		Initializes a new instance of the <see cref="Renranix_SmartObject_Mesh3DDataSerializer"/> class.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/>.</param>
		public Renranix_SmartObject_Mesh3DDataSerializer( global::MsgPack.Serialization.SerializationContext context ) : base( context )
		{
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default( global::MsgPack.Serialization.PolymorphismSchema );
			this._serializer0 = context.GetSerializer< global::UnityEngine.Vector3[] >( schema0 );
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default( global::MsgPack.Serialization.PolymorphismSchema );
			this._serializer1 = context.GetSerializer< global::UnityEngine.Vector4[] >( schema1 );
			global::MsgPack.Serialization.PolymorphismSchema schema2 = default( global::MsgPack.Serialization.PolymorphismSchema );
			this._serializer2 = context.GetSerializer< global::System.Collections.Generic.List< int[] > >( schema2 );
			global::MsgPack.Serialization.PolymorphismSchema schema3 = default( global::MsgPack.Serialization.PolymorphismSchema );
			this._serializer3 = context.GetSerializer< global::UnityEngine.Vector2[] >( schema3 );
			
			// This implementation requires following call once for preparation.
			this._packOperationList =
				new global::System.Action< global::MsgPack.Packer, global::Renranix.SmartObject.Mesh3DData >[]
				{ 
					this.PackValueOfNormals,
					this.PackValueOfTangents,
					this.PackValueOfTrianglesLst,
					this.PackValueOfUVs,
					this.PackValueOfVertices
				};
			this._packOperationTable =
				new global::System.Collections.Generic.Dictionary< string, global::System.Action< global::MsgPack.Packer, global::Renranix.SmartObject.Mesh3DData > >( 5 )
				{ 
					{ "Normals", this.PackValueOfNormals },
					{ "Tangents", this.PackValueOfTangents },
					{ "TrianglesLst", this.PackValueOfTrianglesLst },
					{ "UVs", this.PackValueOfUVs },
					{ "Vertices", this.PackValueOfVertices }
				};
			this._nullCheckersTable =
				new global::System.Collections.Generic.Dictionary< string, global::System.Func< global::Renranix.SmartObject.Mesh3DData, bool > >( 5 )
				{ 
					{ "Normals", this.IsNormalsNull },
					{ "Tangents", this.IsTangentsNull },
					{ "TrianglesLst", this.IsTrianglesLstNull },
					{ "UVs", this.IsUVsNull },
					{ "Vertices", this.IsVerticesNull }
				};
			this._unpackOperationList = 
				new global::System.Action< global::MsgPack.Unpacker, global::Renranix.SmartObject.Mesh3DData, int, int >[]
				{ 
					this.UnpackValueOfNormals,
					this.UnpackValueOfTangents,
					this.UnpackValueOfTrianglesLst,
					this.UnpackValueOfUVs,
					this.UnpackValueOfVertices
				};
			this._unpackOperationTable =
				new global::System.Collections.Generic.Dictionary< string, global::System.Action< global::MsgPack.Unpacker, global::Renranix.SmartObject.Mesh3DData, int, int > >( 5 )
				{ 
					{ "Normals", this.UnpackValueOfNormals },
					{ "Tangents", this.UnpackValueOfTangents },
					{ "TrianglesLst", this.UnpackValueOfTrianglesLst },
					{ "UVs", this.UnpackValueOfUVs },
					{ "Vertices", this.UnpackValueOfVertices }
				};
			this._memberNames = 
				new []
				{ 
					"Normals",
					"Tangents",
					"TrianglesLst",
					"UVs",
					"Vertices"
				};
			this.setUnpackedValueOfNormalsDelegate = this.SetUnpackedValueOfNormals;
			this.setUnpackedValueOfTangentsDelegate = this.SetUnpackedValueOfTangents;
			this.setUnpackedValueOfTrianglesLstDelegate = this.SetUnpackedValueOfTrianglesList;
			this.setUnpackedValueOfUVsDelegate = this.SetUnpackedValueOfUVs;
			this.setUnpackedValueOfVerticesDelegate = this.SetUnpackedValueOfVertices;
		}
		
		// Emitter.
		private void PackValueOfVertices( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			this._serializer0.PackTo( packer, objectTree.Vertices );
		}
		
		private bool IsVerticesNull( global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			return objectTree.Vertices == null;
		}
		
		private void PackValueOfTangents( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			this._serializer1.PackTo( packer, objectTree.Tangents );
		}
		
		private bool IsTangentsNull( global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			return objectTree.Tangents == null;
		}
		
		private void PackValueOfTrianglesLst( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			this._serializer2.PackTo( packer, objectTree.TrianglesLst );
		}
		
		private bool IsTrianglesLstNull( global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			return objectTree.TrianglesLst == null;
		}
		
		private void PackValueOfUVs( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			this._serializer3.PackTo( packer, objectTree.UVs );
		}
		
		private bool IsUVsNull( global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			return objectTree.UVs == null;
		}
		
		private void PackValueOfNormals( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			this._serializer0.PackTo( packer, objectTree.Normals );
		}
		
		private bool IsNormalsNull( global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			return objectTree.Normals == null;
		}
		
		protected override void PackToCore( global::MsgPack.Packer packer, global::Renranix.SmartObject.Mesh3DData objectTree )
		{
			var packingContext = new global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.Mesh3DData>()
			{
				Packer = packer,
				Target = objectTree,
				Operations = this._packOperationList
			};
			var packingMapContext = new global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.Mesh3DData>()
			{
				Packer = packer,
				Target = objectTree,
				Operations = this._packOperationTable,
				SerializationContext = this.OwnerContext,
				NullCheckers = this._nullCheckersTable
			};
			if ( this.OwnerContext.SerializationMethod == global::MsgPack.Serialization.SerializationMethod.Array )
			{
				global::MsgPack.Serialization.PackHelpers.PackToArray( ref packingContext);
			}
			else
			{
				global::MsgPack.Serialization.PackHelpers.PackToMap( ref packingMapContext );
			}
		}
		
		// Parser.
		private readonly global::System.Action< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector3[] > setUnpackedValueOfVerticesDelegate;

		private void SetUnpackedValueOfVertices( global::Renranix.SmartObject.Mesh3DData unpackingContext, global::UnityEngine.Vector3[] unpackedValue )
		{
			unpackingContext.Vertices = unpackedValue;
		}
		
		private void UnpackValueOfVertices( global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.Mesh3DData unpackingContext, int indexOfItem, int itemsCount )
		{
			var unpackingParameters = new global::MsgPack.Serialization.UnpackReferenceTypeValueParameters< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector3[] >()
			{
				Unpacker = unpacker,
					UnpackingContext = unpackingContext,
					Serializer = _serializer0,
					ItemsCount = itemsCount,
					Unpacked = indexOfItem,
					TargetObjectType = typeof( global::UnityEngine.Vector3[] ),
					MemberName = "Vertices",
					NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault,
					DirectRead = null,
					Setter = this.setUnpackedValueOfVerticesDelegate
				};
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue( ref unpackingParameters );
		}
		
		private readonly global::System.Action< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector4[] > setUnpackedValueOfTangentsDelegate;

		private void SetUnpackedValueOfTangents( global::Renranix.SmartObject.Mesh3DData unpackingContext, global::UnityEngine.Vector4[] unpackedValue )
		{
			unpackingContext.Tangents = unpackedValue;
		}
		
		private void UnpackValueOfTangents( global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.Mesh3DData unpackingContext, int indexOfItem, int itemsCount )
		{
			var unpackingParameters = new global::MsgPack.Serialization.UnpackReferenceTypeValueParameters< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector4[] >()
			{
				Unpacker = unpacker,
					UnpackingContext = unpackingContext,
					Serializer = _serializer1,
					ItemsCount = itemsCount,
					Unpacked = indexOfItem,
					TargetObjectType = typeof( global::UnityEngine.Vector4[] ),
					MemberName = "Tangents",
					NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault,
					DirectRead = null,
					Setter = this.setUnpackedValueOfTangentsDelegate
				};
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue( ref unpackingParameters );
		}
		
		private readonly global::System.Action< global::Renranix.SmartObject.Mesh3DData, global::System.Collections.Generic.List< int[] > > setUnpackedValueOfTrianglesLstDelegate;

		private void SetUnpackedValueOfTrianglesList( global::Renranix.SmartObject.Mesh3DData unpackingContext, global::System.Collections.Generic.List< int[] > unpackedValue )
		{
			unpackingContext.TrianglesLst = unpackedValue;
		}
		
		private void UnpackValueOfTrianglesLst( global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.Mesh3DData unpackingContext, int indexOfItem, int itemsCount )
		{
			var unpackingParameters = new global::MsgPack.Serialization.UnpackReferenceTypeValueParameters< global::Renranix.SmartObject.Mesh3DData, global::System.Collections.Generic.List< int[] > >()
			{
				Unpacker = unpacker,
					UnpackingContext = unpackingContext,
					Serializer = _serializer2,
					ItemsCount = itemsCount,
					Unpacked = indexOfItem,
					TargetObjectType = typeof( global::System.Collections.Generic.List< int[] > ),
					MemberName = "TrianglesLst",
					NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault,
					DirectRead = null,
					Setter = this.setUnpackedValueOfTrianglesLstDelegate
				};
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue( ref unpackingParameters );
		}
		
		private readonly global::System.Action< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector2[] > setUnpackedValueOfUVsDelegate;

		private void SetUnpackedValueOfUVs( global::Renranix.SmartObject.Mesh3DData unpackingContext, global::UnityEngine.Vector2[] unpackedValue )
		{
			unpackingContext.UVs = unpackedValue;
		}
		
		private void UnpackValueOfUVs( global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.Mesh3DData unpackingContext, int indexOfItem, int itemsCount )
		{
			var unpackingParameters = new global::MsgPack.Serialization.UnpackReferenceTypeValueParameters< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector2[] >()
			{
				Unpacker = unpacker,
					UnpackingContext = unpackingContext,
					Serializer = _serializer3,
					ItemsCount = itemsCount,
					Unpacked = indexOfItem,
					TargetObjectType = typeof( global::UnityEngine.Vector2[] ),
					MemberName = "UVs",
					NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault,
					DirectRead = null,
					Setter = this.setUnpackedValueOfUVsDelegate
				};
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue( ref unpackingParameters );
		}
		
		private readonly global::System.Action< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector3[] > setUnpackedValueOfNormalsDelegate;

		private void SetUnpackedValueOfNormals( global::Renranix.SmartObject.Mesh3DData unpackingContext, global::UnityEngine.Vector3[] unpackedValue )
		{
			unpackingContext.Normals = unpackedValue;
		}
		
		private void UnpackValueOfNormals( global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.Mesh3DData unpackingContext, int indexOfItem, int itemsCount )
		{
			var unpackingParameters = new global::MsgPack.Serialization.UnpackReferenceTypeValueParameters< global::Renranix.SmartObject.Mesh3DData, global::UnityEngine.Vector3[] >()
			{
				Unpacker = unpacker,
					UnpackingContext = unpackingContext,
					Serializer = _serializer0,
					ItemsCount = itemsCount,
					Unpacked = indexOfItem,
					TargetObjectType = typeof( global::UnityEngine.Vector3[] ),
					MemberName = "Normals",
					NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault,
					DirectRead = null,
					Setter = this.setUnpackedValueOfNormalsDelegate
				};
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue( ref unpackingParameters );
		}
		
		protected override global::Renranix.SmartObject.Mesh3DData UnpackFromCore( global::MsgPack.Unpacker unpacker )
		{
			var result = new global::Renranix.SmartObject.Mesh3DData();
			
			if ( unpacker.IsArrayHeader )
			{
				return
					global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray(
						unpacker,
						result,
						global::MsgPack.Serialization.UnpackHelpers.GetIdentity< global::Renranix.SmartObject.Mesh3DData >(),
						this._memberNames,
						this._unpackOperationList
					);
			}
			else
			{
				return
					global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap(
						unpacker,
						result,
						global::MsgPack.Serialization.UnpackHelpers.GetIdentity< global::Renranix.SmartObject.Mesh3DData >(),
						this._unpackOperationTable
					);
			}
		}
	}
}
