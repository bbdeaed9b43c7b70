using System;
using System.Collections.Generic;
namespace MsgPack.Serialization.GeneratedSerializers
{
    /// <summary>
    /// Serializer for <see cref="UnityEngine.Vector2"/>.
    /// This class is intended to internal use.
    /// </summary>
    #if !UNITY_IPHONE
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
    #endif
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal class UnityEngine_Vector2Serializer : global::MsgPack.Serialization.MessagePackSerializer<global::UnityEngine.Vector2>
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::MsgPack.Serialization.MessagePackSerializer<float> _serializer0;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Packer, global::UnityEngine.Vector2>> _packOperationList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Action<global::MsgPack.Packer, global::UnityEngine.Vector2>> _packOperationTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Func<global::UnityEngine.Vector2,bool>> _nullCheckersTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<string> _memberNames;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IList<global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>> _unpackOperationList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Collections.Generic.IDictionary<string,global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>> _unpackOperationTable;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        public UnityEngine_Vector2Serializer( global::MsgPack.Serialization.SerializationContext context )
            : base( context )
        {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default( global::MsgPack.Serialization.PolymorphismSchema );
            schema0 = null;
            this._serializer0 = context.GetSerializer<float>( schema0 );
            this._packOperationList = 
            	new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Vector2>[]{
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Vector2>(this.PackValueOfx), 
            		new global::System.Action<global::MsgPack.Packer,global::UnityEngine.Vector2>(this.PackValueOfy)
            	};
            this._packOperationTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Action<global::MsgPack.Packer, global::UnityEngine.Vector2>>( 2  )
            	{
            		{ "x", this.PackValueOfx }, 
            		{ "y", this.PackValueOfy }
            	};
            this._nullCheckersTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Func<global::UnityEngine.Vector2,bool>>( 0  )
            	{
            		
            	};
            this._unpackOperationList = 
            	new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>[]{
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfx), 
            		new global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>(this.UnpackValueOfy)
            	};
            this._unpackOperationTable = 
            	new global::System.Collections.Generic.Dictionary<string,global::System.Action<global::MsgPack.Unpacker,UnpackingContext,int,int>>( 2  )
            	{
            		{ "x", this.UnpackValueOfx }, 
            		{ "y", this.UnpackValueOfy }
            	};
            this._memberNames = new global::System.Collections.Generic.List<string>( 2 ){ "x", "y" };
            this.this_CreateInstanceFromContextDelegate = new global::System.Func<UnpackingContext,global::UnityEngine.Vector2>( this.CreateInstanceFromContext );
            this.this_SetUnpackedValueOfxDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfx );
            this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate = new global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, float>( global::MsgPack.Serialization.UnpackHelpers.UnpackSingleValue );
            this.this_SetUnpackedValueOfyDelegate = new global::System.Action<UnpackingContext,float>( this.SetUnpackedValueOfy );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfx( global::MsgPack.Packer packer, global::UnityEngine.Vector2 objectTree )
        {
            this._serializer0.PackTo( packer, objectTree.x );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void PackValueOfy( global::MsgPack.Packer packer, global::UnityEngine.Vector2 objectTree )
        {
            this._serializer0.PackTo( packer, objectTree.y );
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        protected override void PackToCore( global::MsgPack.Packer packer, global::UnityEngine.Vector2 objectTree )
        {
            var packHelperParameters_CollectionTraverser = new global::MsgPack.Serialization.PackToArrayParameters<global::UnityEngine.Vector2>
            {
                Packer = packer, 
                Target = objectTree, 
                Operations = this._packOperationList
            };
            var packHelperParameters_MapTraverser = new global::MsgPack.Serialization.PackToMapParameters<global::UnityEngine.Vector2>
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
            public float x;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public float y;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0" )]
            public UnpackingContext( float x, float y )
            {
                this.x = x;
                this.y = y;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Func<UnpackingContext, global::UnityEngine.Vector2> this_CreateInstanceFromContextDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::UnityEngine.Vector2 CreateInstanceFromContext( UnpackingContext unpackingContext )
        {
            // Create instance using value members.
            return
                new global::UnityEngine.Vector2 {
                    x = unpackingContext.x,
                    y = unpackingContext.y
                };
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Action<UnpackingContext, float> this_SetUnpackedValueOfxDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void SetUnpackedValueOfx( UnpackingContext unpackingContext, float unpackedValue )
        {
            unpackingContext.x = unpackedValue;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private global::System.Func<global::MsgPack.Unpacker, global::System.Type, string, float> MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "", "" )]
        private void UnpackValueOfx( global::MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount )
        {
            var unpackHelperParameters = new global::MsgPack.Serialization.UnpackValueTypeValueParameters<UnpackingContext, float>
            {
                Unpacker = unpacker, 
                UnpackingContext = unpackingContext, 
                Serializer = this._serializer0, 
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
                Serializer = this._serializer0, 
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
        protected override global::UnityEngine.Vector2 UnpackFromCore( global::MsgPack.Unpacker unpacker )
        {
            // Create and fill unpacking context to restore actual items.
            
            var unpackingContext =
                new UnpackingContext(
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */, 
                    default(float) /* Actually, this value will be overwitten at call-reconstruct phase. */
               );
            
            // Unpack items always.
            
            if ( unpacker.IsArrayHeader )
            {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromArray<UnpackingContext,global::UnityEngine.Vector2>( unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._memberNames, this._unpackOperationList );
            }
            else
            {
                return global::MsgPack.Serialization.UnpackHelpers.UnpackFromMap<UnpackingContext,global::UnityEngine.Vector2>( unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._unpackOperationTable );
            }
        }
    }
}
