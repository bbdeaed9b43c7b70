/*
 * Converts MaterialData objects to and from MessagePack by giving each of its seven members three
 * small steps: one pack step, one null check and one unpack step. The constructor fetches a
 * serializer for each member type from the SerializationContext. It stores the steps twice: as
 * position-ordered lists for the array form and as name-keyed tables for the map form. PackToCore
 * picks the form from the context's SerializationMethod and hands the lists or tables to
 * PackHelpers. UnpackFromCore creates an empty MaterialData, picks the form from the incoming
 * header and lets UnpackHelpers run each UnpackValueOf method, which assigns its member through a
 * cached setter delegate. The constructor must finish before any pack or unpack call, because
 * every step reads fields that it fills.
 */
namespace MsgPack.Serialization.GeneratedSerializers
{
	/// <summary>Implements serialization of specific type. This class supports object graph serialization.</summary>
	///<remarks> This class performs like DataContract serialization/deserialization. This means: <list type="ol"><item><description>Can serialize/deserialize non-public members.</description></item><item><description>Does not support <c>private</c> field/property whose name startes with "&lt;" and has "BackingField" suffix, because it represents field storage of auto-implemented property in C# and such members are non-sense for serialization. (CLR reflection enables to get such members even if if it does not exist in source code explicitly.).</description></item></list> </remarks> 
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Renranix_SmartObject_MaterialDataSerializer : MessagePackSerializer<global::Renranix.SmartObject.MaterialData>
	{
		
		/// <summary>
		/// Serializer for string members. Name and ShaderName both pack and unpack through this one
		/// instance, so the two members always share the same string handling.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer0;
		
		/// <summary>
		/// _serializer1 to _serializer5 each serve exactly one dictionary member, in member-list
		/// order: ShaderColors, ShaderFloats, ShaderInts, ShaderTexturesHashes, ShaderVector4s.
		/// Each has its own serializer because each dictionary has a different value type.
		/// </summary>
		private global::MsgPack.Serialization.MessagePackSerializer<global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>> _serializer1;
		
		private global::MsgPack.Serialization.MessagePackSerializer<global::System.Collections.Generic.Dictionary<string, float>> _serializer2;
		
		private global::MsgPack.Serialization.MessagePackSerializer<global::System.Collections.Generic.Dictionary<string, int>> _serializer3;
		
		private global::MsgPack.Serialization.MessagePackSerializer<global::System.Collections.Generic.Dictionary<string, string>> _serializer4;
		
		private global::MsgPack.Serialization.MessagePackSerializer<global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>> _serializer5;
		
		/// <summary>
		/// Pack steps indexed by position for the array form. Entry i writes the member named at
		/// _memberNames[i], so reordering this list without also reordering the unpack list and the
		/// names would shift values into the wrong members on read.
		/// </summary>
		private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>> _packOperationList;
		
		/// <summary>
		/// Pack steps keyed by member name for the map form. UnpackFromMap looks up the same names
		/// in _unpackOperationTable, so a key renamed in one table but not the other stops that
		/// member from round-tripping.
		/// </summary>
		private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>> _packOperationTable;
		
		/// <summary>
		/// Per-member null tests, keyed like _packOperationTable. They are handed to PackToMap
		/// together with the context, so the map path can tell which members are null.
		/// </summary>
		private global::System.Collections.Generic.IDictionary<string, global::System.Func<global::Renranix.SmartObject.MaterialData, bool>> _nullCheckersTable;
		
		/// <summary>
		/// Setter delegates are created once in the constructor and then reused. Each UnpackValueOf
		/// call therefore passes an existing delegate instead of allocating a new one per member
		/// per object.
		/// </summary>
		private global::System.Action<global::Renranix.SmartObject.MaterialData, string> this_SetUnpackedValueOfNameDelegate;
		
		/// <summary>
		/// Shared direct-read routine for string members. Name and ShaderName pass it as
		/// DirectRead, while every dictionary member passes null instead.
		/// </summary>
		private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
		
		/// <summary>
		/// Dictionary setter delegates take the dictionary type as their second argument, matching
		/// the Setter field of each typed parameter struct built in the UnpackValueOf methods.
		/// </summary>
		private global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>> this_SetUnpackedValueOfShaderColorsDelegate;
		
		private global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, float>> this_SetUnpackedValueOfShaderFloatsDelegate;
		
		private global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, int>> this_SetUnpackedValueOfShaderIntsDelegate;
		
		private global::System.Action<global::Renranix.SmartObject.MaterialData, string> this_SetUnpackedValueOfShaderNameDelegate;
		
		private global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, string>> this_SetUnpackedValueOfShaderTexturesHashesDelegate;
		
		private global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>> this_SetUnpackedValueOfShaderVector4sDelegate;
		
		/// <summary>
		/// Member names in the stored order. They must line up index for index with
		/// _packOperationList and _unpackOperationList, and UnpackFromArray receives them alongside
		/// the unpack list.
		/// </summary>
		private global::System.Collections.Generic.IList<string> _memberNames;
		
		/// <summary>
		/// Unpack steps by position for array input. The helper gives each step the index of its
		/// item and the total item count.
		/// </summary>
		private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>> _unpackOperationList;
		
		/// <summary>
		/// Unpack steps by name for map input. A map key with no entry here has no step in this
		/// class to run.
		/// </summary>
		private global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>> _unpackOperationTable;
		
		/// <summary>Initializes a new instance of the <see cref="Renranix_SmartObject_MaterialDataSerializer"/> class.</summary>
		///<remarks> Actual instance may be a derived type of this type. </remarks>
		///<param name="context"><see cref="global::MsgPack.Serialization.SerializationContext"/> instance which holds configuration and dependencies of new serializer instance.</param>
		///<exception cref="global::System.ArgumentNullException"><paramref name="context"/> is <c>null</c>.</exception> 
		public Renranix_SmartObject_MaterialDataSerializer(global::MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			// Each member gets a default PolymorphismSchema, so GetSerializer is asked for a
			// serializer of the declared member type without any schema details.
			global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'Name'
			schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// Serializers come from the context passed in, so settings held by that context also
			// govern how each member is written and read.
			this._serializer0 = context.GetSerializer<string>(schema0);
			global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'ShaderColors'
			schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
			this._serializer1 = context.GetSerializer<global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>>(schema1);
			global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'ShaderFloats'
			schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
			this._serializer2 = context.GetSerializer<global::System.Collections.Generic.Dictionary<string, float>>(schema2);
			global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'ShaderInts'
			schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
			this._serializer3 = context.GetSerializer<global::System.Collections.Generic.Dictionary<string, int>>(schema3);
			global::MsgPack.Serialization.PolymorphismSchema schema4 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'ShaderTexturesHashes'
			schema4 = default(global::MsgPack.Serialization.PolymorphismSchema);
			this._serializer4 = context.GetSerializer<global::System.Collections.Generic.Dictionary<string, string>>(schema4);
			global::MsgPack.Serialization.PolymorphismSchema schema5 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// create schema object for member 'ShaderVector4s'
			schema5 = default(global::MsgPack.Serialization.PolymorphismSchema);
			// After this line every member type has a serializer. The step lists and tables built
			// below only read these fields when a pack or unpack runs, not during construction.
			this._serializer5 = context.GetSerializer<global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>>(schema5);
			// Array-form pack order. For example, with array serialization a MaterialData is
			// written as a 7-element array whose element 0 is Name and element 4 is ShaderName,
			// matching _memberNames.
			global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>[] operationList = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>[]{
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfName), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderColors), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderFloats), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderInts), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderName), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderTexturesHashes), 
					new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderVector4s)};
			this._packOperationList = operationList;
			// Capacity 7 matches the seven members, so the table is filled without resizing.
			global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>> operationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>>(7);
			operationTable["Name"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfName);
			operationTable["ShaderColors"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderColors);
			operationTable["ShaderFloats"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderFloats);
			operationTable["ShaderInts"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderInts);
			operationTable["ShaderName"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderName);
			operationTable["ShaderTexturesHashes"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderTexturesHashes);
			operationTable["ShaderVector4s"] = new global::System.Action<global::MsgPack.Packer, global::Renranix.SmartObject.MaterialData>(this.PackValueOfShaderVector4s);
			this._packOperationTable = operationTable;
			// The null checkers use the same seven keys as the pack table, so the map path can
			// pair each key's pack step with its null test.
			global::System.Collections.Generic.IDictionary<string, global::System.Func<global::Renranix.SmartObject.MaterialData, bool>> checkerTable = new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::Renranix.SmartObject.MaterialData, bool>>(7);
			checkerTable["Name"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsNameNull);
			checkerTable["ShaderColors"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderColorsNull);
			checkerTable["ShaderFloats"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderFloatsNull);
			checkerTable["ShaderInts"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderIntsNull);
			checkerTable["ShaderName"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderNameNull);
			checkerTable["ShaderTexturesHashes"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderTexturesHashesNull);
			checkerTable["ShaderVector4s"] = new global::System.Func<global::Renranix.SmartObject.MaterialData, bool>(this.IsShaderVector4sNull);
			this._nullCheckersTable = checkerTable;
			// Unpack order mirrors operationList and _memberNames. For example, position 4 in an
			// incoming array runs UnpackValueOfShaderName.
			global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>[] unpackOperationList = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>[]{
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfName), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderColors), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderFloats), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderInts), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderName), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderTexturesHashes), 
					new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderVector4s)};
			this._unpackOperationList = unpackOperationList;
			// Name-keyed unpack table, using the same seven keys as the pack table so map output
			// from PackToCore is readable by UnpackFromCore.
			global::System.Collections.Generic.IDictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>> unpackOperationTable = new global::System.Collections.Generic.Dictionary<string, global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>>(7);
			unpackOperationTable["Name"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfName);
			unpackOperationTable["ShaderColors"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderColors);
			unpackOperationTable["ShaderFloats"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderFloats);
			unpackOperationTable["ShaderInts"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderInts);
			unpackOperationTable["ShaderName"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderName);
			unpackOperationTable["ShaderTexturesHashes"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderTexturesHashes);
			unpackOperationTable["ShaderVector4s"] = new global::System.Action<global::MsgPack.Unpacker, global::Renranix.SmartObject.MaterialData, int, int>(this.UnpackValueOfShaderVector4s);
			this._unpackOperationTable = unpackOperationTable;
			// the member order definition is already sorted.
			this._memberNames = new string[]{
					"Name", 
					"ShaderColors", 
					"ShaderFloats", 
					"ShaderInts", 
					"ShaderName", 
					"ShaderTexturesHashes", 
					"ShaderVector4s"};
			// The setter and direct-read delegates are assigned last. None of them is read during
			// construction, only later when the UnpackValueOf methods run.
			this.this_SetUnpackedValueOfNameDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, string>(this.SetUnpackedValueOfName);
			this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, string>(global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue);
			this.this_SetUnpackedValueOfShaderColorsDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>>(this.SetUnpackedValueOfShaderColors);
			this.this_SetUnpackedValueOfShaderFloatsDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, float>>(this.SetUnpackedValueOfShaderFloats);
			this.this_SetUnpackedValueOfShaderIntsDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, int>>(this.SetUnpackedValueOfShaderInts);
			this.this_SetUnpackedValueOfShaderNameDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, string>(this.SetUnpackedValueOfShaderName);
			this.this_SetUnpackedValueOfShaderTexturesHashesDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, string>>(this.SetUnpackedValueOfShaderTexturesHashes);
			this.this_SetUnpackedValueOfShaderVector4sDelegate = new global::System.Action<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>>(this.SetUnpackedValueOfShaderVector4s);
		}
		
		/// <summary>
		/// Each PackValueOf method writes one member with the serializer for its type. The method
		/// uses objectTree without a null test and relies on the non-null objectTree stated on
		/// PackToCore.
		/// </summary>
		private void PackValueOfName(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.Name);
		}
		
		/// <summary>
		/// Each Is...Null method reports whether one member is null. These methods are reached only
		/// through _nullCheckersTable.
		/// </summary>
		private bool IsNameNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.Name == null;
		}
		
		private void PackValueOfShaderColors(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer1.PackTo(packer, objectTree.ShaderColors);
		}
		
		/// <summary>
		/// Only the map path receives these null tests; the array path is given no null checkers.
		/// </summary>
		private bool IsShaderColorsNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderColors == null;
		}
		
		private void PackValueOfShaderFloats(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.ShaderFloats);
		}
		
		private bool IsShaderFloatsNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderFloats == null;
		}
		
		private void PackValueOfShaderInts(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.ShaderInts);
		}
		
		private bool IsShaderIntsNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderInts == null;
		}
		
		private void PackValueOfShaderName(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			// ShaderName reuses _serializer0, the same instance that packs Name.
			this._serializer0.PackTo(packer, objectTree.ShaderName);
		}
		
		private bool IsShaderNameNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderName == null;
		}
		
		private void PackValueOfShaderTexturesHashes(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer4.PackTo(packer, objectTree.ShaderTexturesHashes);
		}
		
		private bool IsShaderTexturesHashesNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderTexturesHashes == null;
		}
		
		private void PackValueOfShaderVector4s(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			this._serializer5.PackTo(packer, objectTree.ShaderVector4s);
		}
		
		private bool IsShaderVector4sNull(global::Renranix.SmartObject.MaterialData objectTree)
		{
			return objectTree.ShaderVector4s == null;
		}
		
		///<summary>Packs values of the specified <see cref="global::Renranix.SmartObject.MaterialData"/>.</summary>
		///<param name="packer">The <see cref="global::MsgPack.Packer"/> which the <paramref name="target"/> are serialized.</param>
		///<param name="objectTree"><see cref="global::Renranix.SmartObject.MaterialData"/> which has values to be serialized. This value will not be <c>null</c>.</param>
		///<exception cref="global::MsgPack.SerializationException">Failed to serialize <paramref name="objectTree"/> object.</exception>
		protected override void PackToCore(global::MsgPack.Packer packer, global::Renranix.SmartObject.MaterialData objectTree)
		{
			// Both parameter sets are filled on every call, although only one is passed on. The
			// choice below depends on the context setting at call time, not at construction.
			global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.MaterialData> arrayPackHelperParameters = default(global::MsgPack.Serialization.PackToArrayParameters<global::Renranix.SmartObject.MaterialData>);
			// Parameters construction
			arrayPackHelperParameters.Packer = packer;
			// Target is the same object for both forms, and each pack step reads its member from
			// it.
			arrayPackHelperParameters.Target = objectTree;
			arrayPackHelperParameters.Operations = this._packOperationList;
			global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.MaterialData> mapPackHelperParameters = default(global::MsgPack.Serialization.PackToMapParameters<global::Renranix.SmartObject.MaterialData>);
			mapPackHelperParameters.Packer = packer;
			mapPackHelperParameters.Target = objectTree;
			mapPackHelperParameters.Operations = this._packOperationTable;
			// Only the map form receives the context and the null checkers. The array form gets
			// just the packer, the target and the ordered steps.
			mapPackHelperParameters.SerializationContext = this.OwnerContext;
			mapPackHelperParameters.NullCheckers = this._nullCheckersTable;
			// The array form writes values by position with no names, so reader and writer must
			// agree on the _memberNames order. Any other SerializationMethod value falls through
			// to the map form.
			if ((this.OwnerContext.SerializationMethod == global::MsgPack.Serialization.SerializationMethod.Array))
			{
				global::MsgPack.Serialization.PackHelpers.PackToArray(ref arrayPackHelperParameters);
			}
			else
			{
				// The map form writes name-keyed entries, so a reader finds each member by name
				// rather than by position.
				global::MsgPack.Serialization.PackHelpers.PackToMap(ref mapPackHelperParameters);
			}
		}
		
		/// <summary>
		/// Setters assign the unpacked value straight to the member. UnpackReferenceTypeValue calls
		/// them through the cached delegate.
		/// </summary>
		private void SetUnpackedValueOfName(global::Renranix.SmartObject.MaterialData unpackingContext, string unpackedValue)
		{
			unpackingContext.Name = unpackedValue;
		}
		
		private void UnpackValueOfName(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			// Parameters are gathered into a struct passed by ref. UnpackReferenceTypeValue does
			// the actual read and hands the result to Setter.
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, string> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, string>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer0;
			helperParameters.ItemsCount = itemsCount;
			// Unpacked carries the index of this item within the incoming collection, and
			// ItemsCount holds the total.
			helperParameters.Unpacked = indexOfItem;
			// TargetObjectType and MemberName identify this member to the helper.
			helperParameters.TargetObjectType = typeof(string);
			helperParameters.MemberName = "Name";
			// MemberDefault is used for every member, so a nil read here is not rejected as it
			// would be under Prohibit.
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			// Strings have a direct-read routine, UnpackStringValue, which is offered to the
			// helper alongside _serializer0.
			helperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			helperParameters.Setter = this.this_SetUnpackedValueOfNameDelegate;
			// The call returns nothing; the member value reaches unpackingContext only through
			// Setter.
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderColors(global::Renranix.SmartObject.MaterialData unpackingContext, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color> unpackedValue)
		{
			unpackingContext.ShaderColors = unpackedValue;
		}
		
		private void UnpackValueOfShaderColors(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer1;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Color>);
			helperParameters.MemberName = "ShaderColors";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			// Dictionaries have no direct-read routine, so DirectRead is null and the helper has
			// only the dictionary serializer to work with.
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderColorsDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderFloats(global::Renranix.SmartObject.MaterialData unpackingContext, global::System.Collections.Generic.Dictionary<string, float> unpackedValue)
		{
			unpackingContext.ShaderFloats = unpackedValue;
		}
		
		private void UnpackValueOfShaderFloats(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, float>> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, float>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer2;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(global::System.Collections.Generic.Dictionary<string, float>);
			helperParameters.MemberName = "ShaderFloats";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderFloatsDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderInts(global::Renranix.SmartObject.MaterialData unpackingContext, global::System.Collections.Generic.Dictionary<string, int> unpackedValue)
		{
			unpackingContext.ShaderInts = unpackedValue;
		}
		
		private void UnpackValueOfShaderInts(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, int>> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, int>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer3;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(global::System.Collections.Generic.Dictionary<string, int>);
			helperParameters.MemberName = "ShaderInts";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderIntsDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderName(global::Renranix.SmartObject.MaterialData unpackingContext, string unpackedValue)
		{
			unpackingContext.ShaderName = unpackedValue;
		}
		
		private void UnpackValueOfShaderName(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, string> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, string>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			// ShaderName unpacks like Name, with the same _serializer0 and the same string
			// direct-read delegate; only MemberName and Setter differ.
			helperParameters.Serializer = this._serializer0;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(string);
			helperParameters.MemberName = "ShaderName";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderNameDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderTexturesHashes(global::Renranix.SmartObject.MaterialData unpackingContext, global::System.Collections.Generic.Dictionary<string, string> unpackedValue)
		{
			unpackingContext.ShaderTexturesHashes = unpackedValue;
		}
		
		private void UnpackValueOfShaderTexturesHashes(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, string>> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, string>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer4;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(global::System.Collections.Generic.Dictionary<string, string>);
			helperParameters.MemberName = "ShaderTexturesHashes";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderTexturesHashesDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		private void SetUnpackedValueOfShaderVector4s(global::Renranix.SmartObject.MaterialData unpackingContext, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4> unpackedValue)
		{
			unpackingContext.ShaderVector4s = unpackedValue;
		}
		
		/// <summary>
		/// ShaderVector4s is the last position, index 6, in both the unpack list and _memberNames.
		/// </summary>
		private void UnpackValueOfShaderVector4s(global::MsgPack.Unpacker unpacker, global::Renranix.SmartObject.MaterialData unpackingContext, int indexOfItem, int itemsCount)
		{
			global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>> helperParameters = default(global::MsgPack.Serialization.UnpackReferenceTypeValueParameters<global::Renranix.SmartObject.MaterialData, global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>>);
			helperParameters.Unpacker = unpacker;
			helperParameters.UnpackingContext = unpackingContext;
			helperParameters.Serializer = this._serializer5;
			helperParameters.ItemsCount = itemsCount;
			helperParameters.Unpacked = indexOfItem;
			helperParameters.TargetObjectType = typeof(global::System.Collections.Generic.Dictionary<string, global::UnityEngine.Vector4>);
			helperParameters.MemberName = "ShaderVector4s";
			helperParameters.NilImplication = global::MsgPack.Serialization.NilImplication.MemberDefault;
			helperParameters.DirectRead = null;
			helperParameters.Setter = this.this_SetUnpackedValueOfShaderVector4sDelegate;
			global::MsgPack.Serialization.UnpackHelpers.UnpackReferenceTypeValue(ref helperParameters);
		}
		
		///<summary>Unpacks <see cref="global::Renranix.SmartObject.MaterialData"/> from specified <see cref="global::MsgPack.Unpacker"/>.</summary>
		///<param name="unpacker">The <see cref="global::MsgPack.Unpacker"/> to be used to deserialization the object.</param>
		///<returns>Deserialized <see cref="global::Renranix.SmartObject.MaterialData"/> object.</returns>
		///<exception cref="global::MsgPack.SerializationException">Failed to deserialize object from <paramref name="unpacker"/>.
		///Iteration of <paramref name="unpacker"/> is corrupted, total member count is incorrect, and so on.</exception>
		protected override global::Renranix.SmartObject.MaterialData UnpackFromCore(global::MsgPack.Unpacker unpacker)
		{
			// A fresh MaterialData is always created before the format is known. Both helpers fill
			// this instance through the setters, and the identity function returns it unchanged.
			global::Renranix.SmartObject.MaterialData result = default(global::Renranix.SmartObject.MaterialData);
			result = new global::Renranix.SmartObject.MaterialData();
			// The format is taken from the incoming header rather than from the context's
			// SerializationMethod. Data written in either form can therefore be read whatever the
			// current setting is.
			if (unpacker.IsArrayHeader)
			{
				// Array input is matched to members by position through _memberNames and
				// _unpackOperationList. For example, an incoming array whose element 1 is a map of
				// colors sets ShaderColors.
				return global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.MaterialData>(), this._memberNames, this._unpackOperationList);
			}
			else
			{
				// Any non-array header goes to the map form, where each incoming key is looked up
				// in _unpackOperationTable.
				return global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap(unpacker, result, global::MsgPack.Serialization.UnpackHelpers.GetIdentity<global::Renranix.SmartObject.MaterialData>(), this._unpackOperationTable);
			}
		}
	}
}
