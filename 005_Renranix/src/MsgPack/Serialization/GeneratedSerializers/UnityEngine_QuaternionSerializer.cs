using System;
using System.Collections.Generic;
namespace MsgPack.Serialization.GeneratedSerializers
{
    /// <summary>
    /// Serializer for <see cref="UnityEngine.Quaternion"/>.
    /// This class is intended to internal use.
    /// </summary>
    #if !UNITY_IPHONE
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
    #endif
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal class UnityEngine_QuaternionSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::UnityEngine.Quaternion>
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::MsgPack.Serialization.MessagePackSerializer<global::UnityEngine.Vector3> _serializer0;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::MsgPack.Serialization.MessagePackSerializer<float> _serializer1;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Packer, global::UnityEngine.Quaternion>> _packOperationList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Action<global::MsgPack.Packer, global::UnityEngine.Quaternion>> _packOperationTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Func<global::UnityEngine.Quaternion,bool>> _nullCheckersTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<string> _memberNames;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>> _unpackOperationList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>> _unpackOperationTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        public UnityEngine_QuaternionSerializer( global::MsgPack.Serialization.SerializationContext context )
            : base( context )
        {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default( global::MsgPack.Serialization.PolymorphismSchema );
            schema0 = null;
            this._serializer0 = context.GetSerializer<global::UnityEngine.Vector3>( schema0 );
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default( global::MsgPack.Serialization.PolymorphismSchema );
            schema1 = null;
            this._serializer1 = context.GetSerializer<float>( schema1 );
            this._packOperationList = 
            	new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>[]{
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>(this.PackValueOfeulerAngles), 
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>(this.PackValueOfw), 
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>(this.PackValueOfx), 
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>(this.PackValueOfy), 
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Quaternion>(this.PackValueOfz)
            	};
            this._packOperationTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Action<global::MsgPack.Packer, global::UnityEngine.Quaternion>>( 5  )
            	{
            		{ "eulerAngles", this.PackValueOfeulerAngles }, 
            		{ "w", this.PackValueOfw }, 
            		{ "x", this.PackValueOfx }, 
            		{ "y", this.PackValueOfy }, 
            		{ "z", this.PackValueOfz }
            	};
            this._nullCheckersTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Func<global::UnityEngine.Quaternion,bool>>( 0  )
            	{
            		
            	};
            this._unpackOperationList = 
            	new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>[]{
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfeulerAngles), 
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfw), 
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfx), 
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfy), 
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfz)
            	};
            this._unpackOperationTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>>( 5  )
            	{
            		{ "eulerAngles", this.UnpackValueOfeulerAngles }, 
            		{ "w", this.UnpackValueOfw }, 
            		{ "x", this.UnpackValueOfx }, 
            		{ "y", this.UnpackValueOfy }, 
            		{ "z", this.UnpackValueOfz }
            	};
            this._memberNames = new global::System.Collections.Generic.List<string>( 5 ){ "eulerAngles", "w", "x", "y", "z" };
            this.this_CreateInstanceFromContextDelegate = new global::System.Func<UnpackingContext,global::UnityEngine.Quaternion>( this.CreateInstanceFromContext );
            this.this_SetUnpackedValueOfeulerAnglesDelegate = new global::System.Action<UnpackingContext,global::UnityEngine.Vector3>( this.SetUnpackedValueOfeulerAngles );
            this.this_SetUnpackedValueOfwDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfw );
            this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, float>( global::MsgPack.Serialization.UnpackHelpers.UnpackSingleValue );
            this.this_SetUnpackedValueOfxDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfx );
            this.this_SetUnpackedValueOfyDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfy );
            this.this_SetUnpackedValueOfzDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfz );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfeulerAngles( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            this._serializer0.PackTo( packer, objectTree.eulerAngles );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfw( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            this._serializer1.PackTo( packer, objectTree.w );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfx( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            this._serializer1.PackTo( packer, objectTree.x );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfy( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            this._serializer1.PackTo( packer, objectTree.y );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfz( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            this._serializer1.PackTo( packer, objectTree.z );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        protected override void PackToCore( global::MsgPack.Packer packer, global::UnityEngine.Quaternion objectTree )
        {
            var packHelperParameters_CollectionTraverser = new global::MsgPack.Serialization.PackToArrayParameters<global::UnityEngine.Quaternion>
            {
                Packer = packer, 
                Target = objectTree, 
                Operations = this._packOperationList
            };
            var packHelperParameters_MapTraverser = new global::MsgPack.Serialization.PackToMapParameters<global::UnityEngine.Quaternion>
            {
                Packer = packer, 
                Target = objectTree, 
                Operations = this._packOperationTable, 
                SerializationContext = this.OwnerContext,
                NullCheckers = this._nullCheckersTable
            };
            if( this.OwnerContext.SerializationMethod == global::MsgPack.Serialization.SerializationMethod.Array )
            {
                global::MsgPack.Serialization.PackHelpers.PackToArray( ref packHelperParameters_CollectionTraverser );
            }
            else
            {
                global::MsgPack.Serialization.PackHelpers.PackToMap( ref packHelperParameters_MapTraverser );
            }
        }
        
        /// <summary>
        /// A dummy class for unpacking optimization.
        /// This class is intended to internal use.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        public class UnpackingContext
        {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public global::UnityEngine.Vector3 eulerAngles;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public float w;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public float x;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public float y;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public float z;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public UnpackingContext( global::UnityEngine.Vector3 eulerAngles, float w, float x, float y, float z )
            {
                this.eulerAngles = eulerAngles;
                this.w = w;
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Func<UnpackingContext, global::UnityEngine.Quaternion> this_CreateInstanceFromContextDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::UnityEngine.Quaternion CreateInstanceFromContext( UnpackingContext unpackingContext )
        {
            // Create instance using value members.
            return
                new global::UnityEngine.Quaternion {
                    eulerAngles = unpackingContext.eulerAngles,
                    w = unpackingContext.w,
                    x = unpackingContext.x,
                    y = unpackingContext.y,
                    z = unpackingContext.z
                };
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, global::UnityEngine.Vector3> this_SetUnpackedValueOfeulerAnglesDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfeulerAngles( UnpackingContext unpackingContext, global::UnityEngine.Vector3 unpackedValue )
        {
            unpackingContext.eulerAngles = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfeulerAngles( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, global::UnityEngine.Vector3>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer0, 
                ItemsCount = itemsCount, 
                Unpacked =indexOfItem, 
                TargetObjectType = typeof( global::UnityEngine.Vector3 ), 
                MemberName = "eulerAngles",
                DirectRead = null,
                Setter = this.this_SetUnpackedValueOfeulerAnglesDelegate
            };
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue( ref unpackHelperParameters );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, float> this_SetUnpackedValueOfwDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfw( UnpackingContext unpackingContext, float unpackedValue )
        {
            unpackingContext.w = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, float> MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfw( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, float>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer1, 
                ItemsCount = itemsCount, 
                Unpacked =indexOfItem, 
                TargetObjectType = typeof( float ), 
                MemberName = "w",
                DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate,
                Setter = this.this_SetUnpackedValueOfwDelegate
            };
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue( ref unpackHelperParameters );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, float> this_SetUnpackedValueOfxDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfx( UnpackingContext unpackingContext, float unpackedValue )
        {
            unpackingContext.x = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfx( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, float>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer1, 
                ItemsCount = itemsCount, 
                Unpacked =indexOfItem, 
                TargetObjectType = typeof( float ), 
                MemberName = "x",
                DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate,
                Setter = this.this_SetUnpackedValueOfxDelegate
            };
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue( ref unpackHelperParameters );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, float> this_SetUnpackedValueOfyDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfy( UnpackingContext unpackingContext, float unpackedValue )
        {
            unpackingContext.y = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfy( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, float>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer1, 
                ItemsCount = itemsCount, 
                Unpacked =indexOfItem, 
                TargetObjectType = typeof( float ), 
                MemberName = "y",
                DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate,
                Setter = this.this_SetUnpackedValueOfyDelegate
            };
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue( ref unpackHelperParameters );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, float> this_SetUnpackedValueOfzDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfz( UnpackingContext unpackingContext, float unpackedValue )
        {
            unpackingContext.z = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfz( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, float>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer1, 
                ItemsCount = itemsCount, 
                Unpacked =indexOfItem, 
                TargetObjectType = typeof( float ), 
                MemberName = "z",
                DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate,
                Setter = this.this_SetUnpackedValueOfzDelegate
            };
            global::MsgPack.Serialization.UnpackHelpers.UnpackValueTypeValue( ref unpackHelperParameters );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        protected override global::UnityEngine.Quaternion UnpackFromCore( global::MsgPack.Unpacker unpacker )
        {
            // Create and fill unpacking context to restore actual items.
            
            var unpackingContext =
                new UnpackingContext(
                    default(global::UnityEngine.Vector3) /* Actually, this value will be overwitten at call-reconstruct phase. */, 
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */, 
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */, 
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */, 
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */
               );
            
            // Unpack items always.
            
            if ( unpacker.IsArrayHeader )
            {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray<UnpackingContext,global::UnityEngine.Quaternion>( unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._memberNames, this._unpackOperationList );
            }
            else
            {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap<UnpackingContext,global::UnityEngine.Quaternion>( unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._unpackOperationTable );
            }
        }
    }
}
