using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
namespace MsgPack.Serialization.GeneratedSerializers {
    /// <summary>
    ///    <see cref="T:MsgPack.Serialization.MessagePackSerializer`1" /> for <see cref="T:UnityEngine.Vector3" />.
    /// </summary>
    [GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class UnityEngine_Vector3Serializer : MessagePackSerializer<UnityEngine.Vector3> {
        private MessagePackSerializer<float> _serializer0;
        private IList<Action<MsgPack.Packer, UnityEngine.Vector3>> _packOperationList;
        private IDictionary<string, Action<MsgPack.Packer, UnityEngine.Vector3>> _packOperationTable;
        private IDictionary<string, Func<UnityEngine.Vector3, bool>> _nullCheckersTable;
        private Func<UnpackingContext, UnityEngine.Vector3> this_CreateInstanceFromContextDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfxDelegate;
        private Func<MsgPack.Unpacker, Type, string, float> MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfyDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfzDelegate;
        private IList<string> _memberNames;
        private IList<Action<MsgPack.Unpacker, UnpackingContext, int, int>> _unpackOperationList;
        private IDictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>> _unpackOperationTable;
        public UnityEngine_Vector3Serializer(SerializationContext context) : 
                base(context) {
            PolymorphismSchema schema0 = default(PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<float>(schema0);
            Action<MsgPack.Packer, UnityEngine.Vector3>[] packOperationList = default(Action<MsgPack.Packer, UnityEngine.Vector3>[]);
            packOperationList = new Action<MsgPack.Packer, UnityEngine.Vector3>[3];
            packOperationList[0] = new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfx);
            packOperationList[1] = new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfy);
            packOperationList[2] = new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfz);
            this._packOperationList = packOperationList;
            Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector3>> packOperationTable = default(Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector3>>);
            packOperationTable = new Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector3>>(3);
            packOperationTable.Add(
                        "x", 
                        new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfx));
            packOperationTable.Add(
                        "y", 
                        new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfy));
            packOperationTable.Add(
                        "z", 
                        new Action<MsgPack.Packer, UnityEngine.Vector3>(this.PackValueOfz));
            this._packOperationTable = packOperationTable;
            Dictionary<string, Func<UnityEngine.Vector3, bool>> nullCheckersTable = default(Dictionary<string, Func<UnityEngine.Vector3, bool>>);
            nullCheckersTable = new Dictionary<string, Func<UnityEngine.Vector3, bool>>(0);
            this._nullCheckersTable = nullCheckersTable;
            Action<MsgPack.Unpacker, UnpackingContext, int, int>[] unpackOperationList = new Action<MsgPack.Unpacker, UnpackingContext, int, int>[3];
            unpackOperationList[0] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfx);
            unpackOperationList[1] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfy);
            unpackOperationList[2] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfz);
            this._unpackOperationList = unpackOperationList;
            Dictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>> unpackOperationTable = new Dictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>>(3);
            unpackOperationTable.Add(
                        "x", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfx));
            unpackOperationTable.Add(
                        "y", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfy));
            unpackOperationTable.Add(
                        "z", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfz));
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[3] {
                        "x",
                        "y",
                        "z"};
            this.this_CreateInstanceFromContextDelegate = this.CreateInstanceFromContext;
            this.this_SetUnpackedValueOfxDelegate = this.SetUnpackedValueOfx;
            this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate = UnpackHelpers.UnpackSingleValue;
            this.this_SetUnpackedValueOfyDelegate = this.SetUnpackedValueOfy;
            this.this_SetUnpackedValueOfzDelegate = this.SetUnpackedValueOfz;
        }
        private void PackValueOfx(MsgPack.Packer packer, UnityEngine.Vector3 objectTree) {
            this._serializer0.PackTo(packer, objectTree.x);
        }
        private void PackValueOfy(MsgPack.Packer packer, UnityEngine.Vector3 objectTree) {
            this._serializer0.PackTo(packer, objectTree.y);
        }
        private void PackValueOfz(MsgPack.Packer packer, UnityEngine.Vector3 objectTree) {
            this._serializer0.PackTo(packer, objectTree.z);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, UnityEngine.Vector3 objectTree) {
            PackToArrayParameters<UnityEngine.Vector3> parameters0 = default(PackToArrayParameters<UnityEngine.Vector3>);
            parameters0.Packer = packer;
            parameters0.Target = objectTree;
            parameters0.Operations = this._packOperationList;
            PackToMapParameters<UnityEngine.Vector3> parameters1 = default(PackToMapParameters<UnityEngine.Vector3>);
            parameters1.Packer = packer;
            parameters1.Target = objectTree;
            parameters1.Operations = this._packOperationTable;
            parameters1.SerializationContext = base.OwnerContext;
            parameters1.NullCheckers = this._nullCheckersTable;
            if ((base.OwnerContext.SerializationMethod == SerializationMethod.Array)) {
                PackHelpers.PackToArray<UnityEngine.Vector3>(ref parameters0);
            }
            else {
                PackHelpers.PackToMap<UnityEngine.Vector3>(ref parameters1);
            }
        }
        /// <summary>
        ///    Unpacking context for this class.
        /// </summary>
        public class UnpackingContext {
            public float x;
            public float y;
            public float z;
            public UnpackingContext(float x, float y, float z) {
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }
        private UnityEngine.Vector3 CreateInstanceFromContext(UnpackingContext unpackingContext) {
            UnityEngine.Vector3 result = new UnityEngine.Vector3();
            result.x = unpackingContext.x;
            result.y = unpackingContext.y;
            result.z = unpackingContext.z;
            return result;
        }
        private void SetUnpackedValueOfx(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.x = unpackedValue;
        }
        private void UnpackValueOfx(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "x";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfxDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        private void SetUnpackedValueOfy(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.y = unpackedValue;
        }
        private void UnpackValueOfy(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "y";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfyDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        private void SetUnpackedValueOfz(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.z = unpackedValue;
        }
        private void UnpackValueOfz(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "z";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfzDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        
        protected override UnityEngine.Vector3 UnpackFromCore(MsgPack.Unpacker unpacker) {
            UnpackingContext unpackingContext = default(UnpackingContext);
            float x = default(float);
            x = 0.0F;
            float y = default(float);
            y = 0.0F;
            float z = default(float);
            z = 0.0F;
            unpackingContext = new UnpackingContext(x, y, z);
            if (unpacker.IsArrayHeader) {
                return UnpackHelpers.UnpackFromArray(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._memberNames, this._unpackOperationList);
            }
            else {
                return UnpackHelpers.UnpackFromMap(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._unpackOperationTable);
            }
        }
    }
    /// <summary>
    ///    <see cref="T:MsgPack.Serialization.MessagePackSerializer`1" /> for <see cref="T:UnityEngine.Vector4" />.
    /// </summary>
    [GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class UnityEngine_Vector4Serializer : MessagePackSerializer<UnityEngine.Vector4> {
        private MessagePackSerializer<float> _serializer0;
        private IList<Action<MsgPack.Packer, UnityEngine.Vector4>> _packOperationList;
        private IDictionary<string, Action<MsgPack.Packer, UnityEngine.Vector4>> _packOperationTable;
        private IDictionary<string, Func<UnityEngine.Vector4, bool>> _nullCheckersTable;
        private Func<UnpackingContext, UnityEngine.Vector4> this_CreateInstanceFromContextDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfwDelegate;
        private Func<MsgPack.Unpacker, Type, string, float> MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfxDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfyDelegate;
        private Action<UnpackingContext, float> this_SetUnpackedValueOfzDelegate;
        private IList<string> _memberNames;
        private IList<Action<MsgPack.Unpacker, UnpackingContext, int, int>> _unpackOperationList;
        private IDictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>> _unpackOperationTable;
        public UnityEngine_Vector4Serializer(SerializationContext context) : 
                base(context) {
            PolymorphismSchema schema0 = default(PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<float>(schema0);
            Action<MsgPack.Packer, UnityEngine.Vector4>[] packOperationList = default(Action<MsgPack.Packer, UnityEngine.Vector4>[]);
            packOperationList = new Action<MsgPack.Packer, UnityEngine.Vector4>[4];
            packOperationList[0] = new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfw);
            packOperationList[1] = new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfx);
            packOperationList[2] = new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfy);
            packOperationList[3] = new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfz);
            this._packOperationList = packOperationList;
            Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector4>> packOperationTable = default(Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector4>>);
            packOperationTable = new Dictionary<string, Action<MsgPack.Packer, UnityEngine.Vector4>>(4);
            packOperationTable.Add(
                        "w", 
                        new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfw));
            packOperationTable.Add(
                        "x", 
                        new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfx));
            packOperationTable.Add(
                        "y", 
                        new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfy));
            packOperationTable.Add(
                        "z", 
                        new Action<MsgPack.Packer, UnityEngine.Vector4>(this.PackValueOfz));
            this._packOperationTable = packOperationTable;
            Dictionary<string, Func<UnityEngine.Vector4, bool>> nullCheckersTable = default(Dictionary<string, Func<UnityEngine.Vector4, bool>>);
            nullCheckersTable = new Dictionary<string, Func<UnityEngine.Vector4, bool>>(0);
            this._nullCheckersTable = nullCheckersTable;
            Action<MsgPack.Unpacker, UnpackingContext, int, int>[] unpackOperationList = new Action<MsgPack.Unpacker, UnpackingContext, int, int>[4];
            unpackOperationList[0] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfw);
            unpackOperationList[1] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfx);
            unpackOperationList[2] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfy);
            unpackOperationList[3] = new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfz);
            this._unpackOperationList = unpackOperationList;
            Dictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>> unpackOperationTable = new Dictionary<string, Action<MsgPack.Unpacker, UnpackingContext, int, int>>(4);
            unpackOperationTable.Add(
                        "w", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfw));
            unpackOperationTable.Add(
                        "x", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfx));
            unpackOperationTable.Add(
                        "y", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfy));
            unpackOperationTable.Add(
                        "z", 
                        new Action<MsgPack.Unpacker, UnpackingContext, int, int>(this.UnpackValueOfz));
            this._unpackOperationTable = unpackOperationTable;
            this._memberNames = new string[4] {
                        "w",
                        "x",
                        "y",
                        "z"};
            this.this_CreateInstanceFromContextDelegate = this.CreateInstanceFromContext;
            this.this_SetUnpackedValueOfwDelegate = this.SetUnpackedValueOfw;
            this.MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate = UnpackHelpers.UnpackSingleValue;
            this.this_SetUnpackedValueOfxDelegate = this.SetUnpackedValueOfx;
            this.this_SetUnpackedValueOfyDelegate = this.SetUnpackedValueOfy;
            this.this_SetUnpackedValueOfzDelegate = this.SetUnpackedValueOfz;
        }
        private void PackValueOfw(MsgPack.Packer packer, UnityEngine.Vector4 objectTree) {
            this._serializer0.PackTo(packer, objectTree.w);
        }
        private void PackValueOfx(MsgPack.Packer packer, UnityEngine.Vector4 objectTree) {
            this._serializer0.PackTo(packer, objectTree.x);
        }
        private void PackValueOfy(MsgPack.Packer packer, UnityEngine.Vector4 objectTree) {
            this._serializer0.PackTo(packer, objectTree.y);
        }
        private void PackValueOfz(MsgPack.Packer packer, UnityEngine.Vector4 objectTree) {
            this._serializer0.PackTo(packer, objectTree.z);
        }
        
        protected override void PackToCore(MsgPack.Packer packer, UnityEngine.Vector4 objectTree) {
            PackToArrayParameters<UnityEngine.Vector4> parameters0 = default(PackToArrayParameters<UnityEngine.Vector4>);
            parameters0.Packer = packer;
            parameters0.Target = objectTree;
            parameters0.Operations = this._packOperationList;
            PackToMapParameters<UnityEngine.Vector4> parameters1 = default(PackToMapParameters<UnityEngine.Vector4>);
            parameters1.Packer = packer;
            parameters1.Target = objectTree;
            parameters1.Operations = this._packOperationTable;
            parameters1.SerializationContext = base.OwnerContext;
            parameters1.NullCheckers = this._nullCheckersTable;
            if ((base.OwnerContext.SerializationMethod == SerializationMethod.Array)) {
                PackHelpers.PackToArray<UnityEngine.Vector4>(ref parameters0);
            }
            else {
                PackHelpers.PackToMap<UnityEngine.Vector4>(ref parameters1);
            }
        }
        /// <summary>
        ///    Unpacking context for this class.
        /// </summary>
        public class UnpackingContext {
            public float w;
            public float x;
            public float y;
            public float z;
            public UnpackingContext(float w, float x, float y, float z) {
                this.w = w;
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }
        private UnityEngine.Vector4 CreateInstanceFromContext(UnpackingContext unpackingContext) {
            UnityEngine.Vector4 result = new UnityEngine.Vector4();
            result.w = unpackingContext.w;
            result.x = unpackingContext.x;
            result.y = unpackingContext.y;
            result.z = unpackingContext.z;
            return result;
        }
        private void SetUnpackedValueOfw(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.w = unpackedValue;
        }
        private void UnpackValueOfw(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "w";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfwDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        private void SetUnpackedValueOfx(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.x = unpackedValue;
        }
        private void UnpackValueOfx(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "x";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfxDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        private void SetUnpackedValueOfy(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.y = unpackedValue;
        }
        private void UnpackValueOfy(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "y";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfyDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        private void SetUnpackedValueOfz(UnpackingContext unpackingContext, float unpackedValue) {
            unpackingContext.z = unpackedValue;
        }
        private void UnpackValueOfz(MsgPack.Unpacker unpacker, UnpackingContext unpackingContext, int indexOfItem, int itemsCount) {
            UnpackValueTypeValueParameters<UnpackingContext, float> parameters0 = default(UnpackValueTypeValueParameters<UnpackingContext, float>);
            parameters0.Unpacker = unpacker;
            parameters0.UnpackingContext = unpackingContext;
            parameters0.Serializer = this._serializer0;
            parameters0.ItemsCount = itemsCount;
            parameters0.Unpacked = indexOfItem;
            parameters0.TargetObjectType = typeof(float);
            parameters0.MemberName = "z";
            parameters0.DirectRead = MsgPack_Serialization_UnpackHelpers_UnpackSingleValueDelegate;
            parameters0.Setter = this_SetUnpackedValueOfzDelegate;
            UnpackHelpers.UnpackValueTypeValue<UnpackingContext, float>(ref parameters0);
        }
        
        protected override UnityEngine.Vector4 UnpackFromCore(MsgPack.Unpacker unpacker) {
            UnpackingContext unpackingContext = default(UnpackingContext);
            float w = default(float);
            w = 0.0F;
            float x = default(float);
            x = 0.0F;
            float y = default(float);
            y = 0.0F;
            float z = default(float);
            z = 0.0F;
            unpackingContext = new UnpackingContext(w, x, y, z);
            if (unpacker.IsArrayHeader) {
                return UnpackHelpers.UnpackFromArray(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._memberNames, this._unpackOperationList);
            }
            else {
                return UnpackHelpers.UnpackFromMap(unpacker, unpackingContext, this.this_CreateInstanceFromContextDelegate, this._unpackOperationTable);
            }
        }
    }
}
