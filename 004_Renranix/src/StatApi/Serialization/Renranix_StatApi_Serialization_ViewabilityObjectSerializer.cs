using System;
using System.Collections.Generic;
using MsgPack;
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
	/// <summary>Implements serialization of <see cref="ViewabilityObject"/>, in the form of the generated serializers: each public field is one entry, named as the field.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Renranix_StatApi_Serialization_ViewabilityObjectSerializer : MessagePackSerializer<ViewabilityObject>
	{
		
		private MessagePackSerializer<string> _serializer0;
		
		private MessagePackSerializer<byte?> _serializer1;
		
		private MessagePackSerializer<int> _serializer2;
		
		private MessagePackSerializer<bool> _serializer3;
		
		private MessagePackSerializer<char?> _serializer4;
		
		private MessagePackSerializer<uint> _serializer5;
		
		private IList<Action<Packer, ViewabilityObject>> _packOperationList;
		
		private IDictionary<string, Action<Packer, ViewabilityObject>> _packOperationTable;
		
		private IDictionary<string, Func<ViewabilityObject, bool>> _nullCheckersTable;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfadvertiserDelegate;
		
		private Func<Unpacker, Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
		
		private Action<ViewabilityObject, byte?> this_SetUnpackedValueOfageDelegate;
		
		private Func<Unpacker, Type, string, byte?> MsgPack_Serialization_UnpackHelpers_UnpackNullableByteValueDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfassetDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfbrowserDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfbrowser_verDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfcampaignDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfcountryDelegate;
		
		private Action<ViewabilityObject, int> this_SetUnpackedValueOfcreatedDelegate;
		
		private Func<Unpacker, Type, string, int> MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
		
		private Action<ViewabilityObject, bool> this_SetUnpackedValueOfdesktopDelegate;
		
		private Func<Unpacker, Type, string, bool> MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfdeveloperDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfdevice_idDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfgameDelegate;
		
		private Action<ViewabilityObject, bool> this_SetUnpackedValueOfgenericDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfip_addrDelegate;
		
		private Action<ViewabilityObject, bool> this_SetUnpackedValueOfmobileDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfosDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfos_verDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfsessionDelegate;
		
		private Action<ViewabilityObject, char?> this_SetUnpackedValueOfsexDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfspotDelegate;
		
		private Action<ViewabilityObject, uint> this_SetUnpackedValueOftick_sizeDelegate;
		
		private Func<Unpacker, Type, string, uint> MsgPack_Serialization_UnpackHelpers_UnpackUInt32ValueDelegate;
		
		private Action<ViewabilityObject, string> this_SetUnpackedValueOfversionDelegate;
		
		private Action<ViewabilityObject, int> this_SetUnpackedValueOfviewabilityDelegate;
		
		private IList<string> _memberNames;
		
		private IList<Action<Unpacker, ViewabilityObject, int, int>> _unpackOperationList;
		
		private IDictionary<string, Action<Unpacker, ViewabilityObject, int, int>> _unpackOperationTable;
		
		/// <summary>Initializes a new instance of the <see cref="Renranix_StatApi_Serialization_ViewabilityObjectSerializer"/> class.</summary>
		///<param name="context"><see cref="SerializationContext"/> instance which holds configuration and dependencies of new serializer instance.</param>
		public Renranix_StatApi_Serialization_ViewabilityObjectSerializer(SerializationContext context) : 
				base(context)
		{
			PolymorphismSchema schema0 = default(PolymorphismSchema);
			// create schema object for member 'advertiser'
			schema0 = default(PolymorphismSchema);
			this._serializer0 = context.GetSerializer<string>(schema0);
			PolymorphismSchema schema1 = default(PolymorphismSchema);
			// create schema object for member 'age'
			schema1 = default(PolymorphismSchema);
			this._serializer1 = context.GetSerializer<byte?>(schema1);
			PolymorphismSchema schema2 = default(PolymorphismSchema);
			// create schema object for member 'created'
			schema2 = default(PolymorphismSchema);
			this._serializer2 = context.GetSerializer<int>(schema2);
			PolymorphismSchema schema3 = default(PolymorphismSchema);
			// create schema object for member 'desktop'
			schema3 = default(PolymorphismSchema);
			this._serializer3 = context.GetSerializer<bool>(schema3);
			PolymorphismSchema schema4 = default(PolymorphismSchema);
			// create schema object for member 'sex'
			schema4 = default(PolymorphismSchema);
			this._serializer4 = context.GetSerializer<char?>(schema4);
			PolymorphismSchema schema5 = default(PolymorphismSchema);
			// create schema object for member 'tick_size'
			schema5 = default(PolymorphismSchema);
			this._serializer5 = context.GetSerializer<uint>(schema5);
			Action<Packer, ViewabilityObject>[] operationList = new Action<Packer, ViewabilityObject>[]{
					new Action<Packer, ViewabilityObject>(this.PackValueOfadvertiser), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfage), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfasset), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfbrowser), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfbrowser_ver), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfcampaign), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfcountry), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfcreated), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfdesktop), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfdeveloper), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfdevice_id), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfgame), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfgeneric), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfip_addr), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfmobile), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfos), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfos_ver), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfsession), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfsex), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfspot), 
					new Action<Packer, ViewabilityObject>(this.PackValueOftick_size), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfversion), 
					new Action<Packer, ViewabilityObject>(this.PackValueOfviewability)};
			this._packOperationList = operationList;
			IDictionary<string, Action<Packer, ViewabilityObject>> operationTable = new Dictionary<string, Action<Packer, ViewabilityObject>>(23);
			operationTable["advertiser"] = new Action<Packer, ViewabilityObject>(this.PackValueOfadvertiser);
			operationTable["age"] = new Action<Packer, ViewabilityObject>(this.PackValueOfage);
			operationTable["asset"] = new Action<Packer, ViewabilityObject>(this.PackValueOfasset);
			operationTable["browser"] = new Action<Packer, ViewabilityObject>(this.PackValueOfbrowser);
			operationTable["browser_ver"] = new Action<Packer, ViewabilityObject>(this.PackValueOfbrowser_ver);
			operationTable["campaign"] = new Action<Packer, ViewabilityObject>(this.PackValueOfcampaign);
			operationTable["country"] = new Action<Packer, ViewabilityObject>(this.PackValueOfcountry);
			operationTable["created"] = new Action<Packer, ViewabilityObject>(this.PackValueOfcreated);
			operationTable["desktop"] = new Action<Packer, ViewabilityObject>(this.PackValueOfdesktop);
			operationTable["developer"] = new Action<Packer, ViewabilityObject>(this.PackValueOfdeveloper);
			operationTable["device_id"] = new Action<Packer, ViewabilityObject>(this.PackValueOfdevice_id);
			operationTable["game"] = new Action<Packer, ViewabilityObject>(this.PackValueOfgame);
			operationTable["generic"] = new Action<Packer, ViewabilityObject>(this.PackValueOfgeneric);
			operationTable["ip_addr"] = new Action<Packer, ViewabilityObject>(this.PackValueOfip_addr);
			operationTable["mobile"] = new Action<Packer, ViewabilityObject>(this.PackValueOfmobile);
			operationTable["os"] = new Action<Packer, ViewabilityObject>(this.PackValueOfos);
			operationTable["os_ver"] = new Action<Packer, ViewabilityObject>(this.PackValueOfos_ver);
			operationTable["session"] = new Action<Packer, ViewabilityObject>(this.PackValueOfsession);
			operationTable["sex"] = new Action<Packer, ViewabilityObject>(this.PackValueOfsex);
			operationTable["spot"] = new Action<Packer, ViewabilityObject>(this.PackValueOfspot);
			operationTable["tick_size"] = new Action<Packer, ViewabilityObject>(this.PackValueOftick_size);
			operationTable["version"] = new Action<Packer, ViewabilityObject>(this.PackValueOfversion);
			operationTable["viewability"] = new Action<Packer, ViewabilityObject>(this.PackValueOfviewability);
			this._packOperationTable = operationTable;
			IDictionary<string, Func<ViewabilityObject, bool>> checkerTable = new Dictionary<string, Func<ViewabilityObject, bool>>(17);
			checkerTable["advertiser"] = new Func<ViewabilityObject, bool>(this.IsadvertiserNull);
			checkerTable["age"] = new Func<ViewabilityObject, bool>(this.IsageNull);
			checkerTable["asset"] = new Func<ViewabilityObject, bool>(this.IsassetNull);
			checkerTable["browser"] = new Func<ViewabilityObject, bool>(this.IsbrowserNull);
			checkerTable["browser_ver"] = new Func<ViewabilityObject, bool>(this.Isbrowser_verNull);
			checkerTable["campaign"] = new Func<ViewabilityObject, bool>(this.IscampaignNull);
			checkerTable["country"] = new Func<ViewabilityObject, bool>(this.IscountryNull);
			checkerTable["developer"] = new Func<ViewabilityObject, bool>(this.IsdeveloperNull);
			checkerTable["device_id"] = new Func<ViewabilityObject, bool>(this.Isdevice_idNull);
			checkerTable["game"] = new Func<ViewabilityObject, bool>(this.IsgameNull);
			checkerTable["ip_addr"] = new Func<ViewabilityObject, bool>(this.Isip_addrNull);
			checkerTable["os"] = new Func<ViewabilityObject, bool>(this.IsosNull);
			checkerTable["os_ver"] = new Func<ViewabilityObject, bool>(this.Isos_verNull);
			checkerTable["session"] = new Func<ViewabilityObject, bool>(this.IssessionNull);
			checkerTable["sex"] = new Func<ViewabilityObject, bool>(this.IssexNull);
			checkerTable["spot"] = new Func<ViewabilityObject, bool>(this.IsspotNull);
			checkerTable["version"] = new Func<ViewabilityObject, bool>(this.IsversionNull);
			this._nullCheckersTable = checkerTable;
			Action<Unpacker, ViewabilityObject, int, int>[] unpackOperationList = new Action<Unpacker, ViewabilityObject, int, int>[]{
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfadvertiser), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfage), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfasset), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfbrowser), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfbrowser_ver), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcampaign), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcountry), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcreated), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdesktop), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdeveloper), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdevice_id), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfgame), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfgeneric), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfip_addr), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfmobile), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfos), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfos_ver), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfsession), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfsex), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfspot), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOftick_size), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfversion), 
					new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfviewability)};
			this._unpackOperationList = unpackOperationList;
			IDictionary<string, Action<Unpacker, ViewabilityObject, int, int>> unpackOperationTable = new Dictionary<string, Action<Unpacker, ViewabilityObject, int, int>>(23);
			unpackOperationTable["advertiser"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfadvertiser);
			unpackOperationTable["age"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfage);
			unpackOperationTable["asset"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfasset);
			unpackOperationTable["browser"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfbrowser);
			unpackOperationTable["browser_ver"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfbrowser_ver);
			unpackOperationTable["campaign"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcampaign);
			unpackOperationTable["country"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcountry);
			unpackOperationTable["created"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfcreated);
			unpackOperationTable["desktop"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdesktop);
			unpackOperationTable["developer"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdeveloper);
			unpackOperationTable["device_id"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfdevice_id);
			unpackOperationTable["game"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfgame);
			unpackOperationTable["generic"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfgeneric);
			unpackOperationTable["ip_addr"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfip_addr);
			unpackOperationTable["mobile"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfmobile);
			unpackOperationTable["os"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfos);
			unpackOperationTable["os_ver"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfos_ver);
			unpackOperationTable["session"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfsession);
			unpackOperationTable["sex"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfsex);
			unpackOperationTable["spot"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfspot);
			unpackOperationTable["tick_size"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOftick_size);
			unpackOperationTable["version"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfversion);
			unpackOperationTable["viewability"] = new Action<Unpacker, ViewabilityObject, int, int>(this.UnpackValueOfviewability);
			this._unpackOperationTable = unpackOperationTable;
			// the member order definition is already sorted.
			this._memberNames = new string[]{
					"advertiser", 
					"age", 
					"asset", 
					"browser", 
					"browser_ver", 
					"campaign", 
					"country", 
					"created", 
					"desktop", 
					"developer", 
					"device_id", 
					"game", 
					"generic", 
					"ip_addr", 
					"mobile", 
					"os", 
					"os_ver", 
					"session", 
					"sex", 
					"spot", 
					"tick_size", 
					"version", 
					"viewability"};
			this.this_SetUnpackedValueOfadvertiserDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfadvertiser);
			this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new Func<Unpacker, Type, string, string>(UnpackHelpers.UnpackStringValue);
			this.this_SetUnpackedValueOfageDelegate = new Action<ViewabilityObject, byte?>(this.SetUnpackedValueOfage);
			this.MsgPack_Serialization_UnpackHelpers_UnpackNullableByteValueDelegate = new Func<Unpacker, Type, string, byte?>(UnpackHelpers.UnpackNullableByteValue);
			this.this_SetUnpackedValueOfassetDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfasset);
			this.this_SetUnpackedValueOfbrowserDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfbrowser);
			this.this_SetUnpackedValueOfbrowser_verDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfbrowser_ver);
			this.this_SetUnpackedValueOfcampaignDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfcampaign);
			this.this_SetUnpackedValueOfcountryDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfcountry);
			this.this_SetUnpackedValueOfcreatedDelegate = new Action<ViewabilityObject, int>(this.SetUnpackedValueOfcreated);
			this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate = new Func<Unpacker, Type, string, int>(UnpackHelpers.UnpackInt32Value);
			this.this_SetUnpackedValueOfdesktopDelegate = new Action<ViewabilityObject, bool>(this.SetUnpackedValueOfdesktop);
			this.MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate = new Func<Unpacker, Type, string, bool>(UnpackHelpers.UnpackBooleanValue);
			this.this_SetUnpackedValueOfdeveloperDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfdeveloper);
			this.this_SetUnpackedValueOfdevice_idDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfdevice_id);
			this.this_SetUnpackedValueOfgameDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfgame);
			this.this_SetUnpackedValueOfgenericDelegate = new Action<ViewabilityObject, bool>(this.SetUnpackedValueOfgeneric);
			this.this_SetUnpackedValueOfip_addrDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfip_addr);
			this.this_SetUnpackedValueOfmobileDelegate = new Action<ViewabilityObject, bool>(this.SetUnpackedValueOfmobile);
			this.this_SetUnpackedValueOfosDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfos);
			this.this_SetUnpackedValueOfos_verDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfos_ver);
			this.this_SetUnpackedValueOfsessionDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfsession);
			this.this_SetUnpackedValueOfsexDelegate = new Action<ViewabilityObject, char?>(this.SetUnpackedValueOfsex);
			this.this_SetUnpackedValueOfspotDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfspot);
			this.this_SetUnpackedValueOftick_sizeDelegate = new Action<ViewabilityObject, uint>(this.SetUnpackedValueOftick_size);
			this.MsgPack_Serialization_UnpackHelpers_UnpackUInt32ValueDelegate = new Func<Unpacker, Type, string, uint>(UnpackHelpers.UnpackUInt32Value);
			this.this_SetUnpackedValueOfversionDelegate = new Action<ViewabilityObject, string>(this.SetUnpackedValueOfversion);
			this.this_SetUnpackedValueOfviewabilityDelegate = new Action<ViewabilityObject, int>(this.SetUnpackedValueOfviewability);
		}
		
		private void PackValueOfadvertiser(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.advertiser);
		}
		
		private bool IsadvertiserNull(ViewabilityObject objectTree)
		{
			return (objectTree.advertiser == null);
		}
		
		private void PackValueOfage(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer1.PackTo(packer, objectTree.age);
		}
		
		private bool IsageNull(ViewabilityObject objectTree)
		{
			return (objectTree.age == null);
		}
		
		private void PackValueOfasset(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.asset);
		}
		
		private bool IsassetNull(ViewabilityObject objectTree)
		{
			return (objectTree.asset == null);
		}
		
		private void PackValueOfbrowser(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.browser);
		}
		
		private bool IsbrowserNull(ViewabilityObject objectTree)
		{
			return (objectTree.browser == null);
		}
		
		private void PackValueOfbrowser_ver(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.browser_ver);
		}
		
		private bool Isbrowser_verNull(ViewabilityObject objectTree)
		{
			return (objectTree.browser_ver == null);
		}
		
		private void PackValueOfcampaign(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.campaign);
		}
		
		private bool IscampaignNull(ViewabilityObject objectTree)
		{
			return (objectTree.campaign == null);
		}
		
		private void PackValueOfcountry(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.country);
		}
		
		private bool IscountryNull(ViewabilityObject objectTree)
		{
			return (objectTree.country == null);
		}
		
		private void PackValueOfcreated(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.created);
		}
		
		private void PackValueOfdesktop(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.desktop);
		}
		
		private void PackValueOfdeveloper(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.developer);
		}
		
		private bool IsdeveloperNull(ViewabilityObject objectTree)
		{
			return (objectTree.developer == null);
		}
		
		private void PackValueOfdevice_id(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.device_id);
		}
		
		private bool Isdevice_idNull(ViewabilityObject objectTree)
		{
			return (objectTree.device_id == null);
		}
		
		private void PackValueOfgame(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.game);
		}
		
		private bool IsgameNull(ViewabilityObject objectTree)
		{
			return (objectTree.game == null);
		}
		
		private void PackValueOfgeneric(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.generic);
		}
		
		private void PackValueOfip_addr(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.ip_addr);
		}
		
		private bool Isip_addrNull(ViewabilityObject objectTree)
		{
			return (objectTree.ip_addr == null);
		}
		
		private void PackValueOfmobile(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.mobile);
		}
		
		private void PackValueOfos(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.os);
		}
		
		private bool IsosNull(ViewabilityObject objectTree)
		{
			return (objectTree.os == null);
		}
		
		private void PackValueOfos_ver(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.os_ver);
		}
		
		private bool Isos_verNull(ViewabilityObject objectTree)
		{
			return (objectTree.os_ver == null);
		}
		
		private void PackValueOfsession(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.session);
		}
		
		private bool IssessionNull(ViewabilityObject objectTree)
		{
			return (objectTree.session == null);
		}
		
		private void PackValueOfsex(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer4.PackTo(packer, objectTree.sex);
		}
		
		private bool IssexNull(ViewabilityObject objectTree)
		{
			return (objectTree.sex == null);
		}
		
		private void PackValueOfspot(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.spot);
		}
		
		private bool IsspotNull(ViewabilityObject objectTree)
		{
			return (objectTree.spot == null);
		}
		
		private void PackValueOftick_size(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer5.PackTo(packer, objectTree.tick_size);
		}
		
		private void PackValueOfversion(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.version);
		}
		
		private bool IsversionNull(ViewabilityObject objectTree)
		{
			return (objectTree.version == null);
		}
		
		private void PackValueOfviewability(Packer packer, ViewabilityObject objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.viewability);
		}
		
		///<summary>Packs values of the specified <see cref="ViewabilityObject"/>.</summary>
		///<param name="packer">The <see cref="Packer"/> which the <paramref name="objectTree"/> are serialized.</param>
		///<param name="objectTree"><see cref="ViewabilityObject"/> which has values to be serialized. This value will not be <c>null</c>.</param>
		protected override void PackToCore(Packer packer, ViewabilityObject objectTree)
		{
			PackToArrayParameters<ViewabilityObject> arrayPackHelperParameters = default(PackToArrayParameters<ViewabilityObject>);
			arrayPackHelperParameters.Packer = packer;
			arrayPackHelperParameters.Target = objectTree;
			arrayPackHelperParameters.Operations = this._packOperationList;
			PackToMapParameters<ViewabilityObject> mapPackHelperParameters = default(PackToMapParameters<ViewabilityObject>);
			mapPackHelperParameters.Packer = packer;
			mapPackHelperParameters.Target = objectTree;
			mapPackHelperParameters.Operations = this._packOperationTable;
			mapPackHelperParameters.SerializationContext = this.OwnerContext;
			mapPackHelperParameters.NullCheckers = this._nullCheckersTable;
			if ((this.OwnerContext.SerializationMethod == SerializationMethod.Array))
			{
				PackHelpers.PackToArray(ref arrayPackHelperParameters);
			}
			else
			{
				PackHelpers.PackToMap(ref mapPackHelperParameters);
			}
		}
		
		private void SetUnpackedValueOfadvertiser(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.advertiser = unpackedValue;
		}
		
		private void UnpackValueOfadvertiser(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "advertiser";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfadvertiserDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfage(ViewabilityObject unpackingContext, byte? unpackedValue)
		{
			unpackingContext.age = unpackedValue;
		}
		
		private void UnpackValueOfage(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, byte?> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, byte?>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer1;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(byte?);
			unpackHelperParameters.MemberName = "age";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackNullableByteValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfageDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfasset(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.asset = unpackedValue;
		}
		
		private void UnpackValueOfasset(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "asset";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfassetDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfbrowser(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.browser = unpackedValue;
		}
		
		private void UnpackValueOfbrowser(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "browser";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfbrowserDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfbrowser_ver(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.browser_ver = unpackedValue;
		}
		
		private void UnpackValueOfbrowser_ver(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "browser_ver";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfbrowser_verDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfcampaign(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.campaign = unpackedValue;
		}
		
		private void UnpackValueOfcampaign(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "campaign";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfcampaignDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfcountry(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.country = unpackedValue;
		}
		
		private void UnpackValueOfcountry(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "country";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfcountryDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfcreated(ViewabilityObject unpackingContext, int unpackedValue)
		{
			unpackingContext.created = unpackedValue;
		}
		
		private void UnpackValueOfcreated(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, int> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, int>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer2;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(int);
			unpackHelperParameters.MemberName = "created";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfcreatedDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfdesktop(ViewabilityObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.desktop = unpackedValue;
		}
		
		private void UnpackValueOfdesktop(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, bool>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer3;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(bool);
			unpackHelperParameters.MemberName = "desktop";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfdesktopDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfdeveloper(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.developer = unpackedValue;
		}
		
		private void UnpackValueOfdeveloper(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "developer";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfdeveloperDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfdevice_id(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.device_id = unpackedValue;
		}
		
		private void UnpackValueOfdevice_id(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "device_id";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfdevice_idDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfgame(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.game = unpackedValue;
		}
		
		private void UnpackValueOfgame(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "game";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfgameDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfgeneric(ViewabilityObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.generic = unpackedValue;
		}
		
		private void UnpackValueOfgeneric(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, bool>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer3;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(bool);
			unpackHelperParameters.MemberName = "generic";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfgenericDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfip_addr(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.ip_addr = unpackedValue;
		}
		
		private void UnpackValueOfip_addr(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "ip_addr";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfip_addrDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfmobile(ViewabilityObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.mobile = unpackedValue;
		}
		
		private void UnpackValueOfmobile(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, bool>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer3;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(bool);
			unpackHelperParameters.MemberName = "mobile";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfmobileDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfos(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.os = unpackedValue;
		}
		
		private void UnpackValueOfos(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "os";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfosDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfos_ver(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.os_ver = unpackedValue;
		}
		
		private void UnpackValueOfos_ver(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "os_ver";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfos_verDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfsession(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.session = unpackedValue;
		}
		
		private void UnpackValueOfsession(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "session";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfsessionDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfsex(ViewabilityObject unpackingContext, char? unpackedValue)
		{
			unpackingContext.sex = unpackedValue;
		}
		
		private void UnpackValueOfsex(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, char?> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, char?>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer4;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(char?);
			unpackHelperParameters.MemberName = "sex";
			unpackHelperParameters.DirectRead = null;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfsexDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfspot(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.spot = unpackedValue;
		}
		
		private void UnpackValueOfspot(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "spot";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfspotDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOftick_size(ViewabilityObject unpackingContext, uint unpackedValue)
		{
			unpackingContext.tick_size = unpackedValue;
		}
		
		private void UnpackValueOftick_size(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, uint> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, uint>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer5;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(uint);
			unpackHelperParameters.MemberName = "tick_size";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackUInt32ValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOftick_sizeDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfversion(ViewabilityObject unpackingContext, string unpackedValue)
		{
			unpackingContext.version = unpackedValue;
		}
		
		private void UnpackValueOfversion(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<ViewabilityObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<ViewabilityObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "version";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfversionDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfviewability(ViewabilityObject unpackingContext, int unpackedValue)
		{
			unpackingContext.viewability = unpackedValue;
		}
		
		private void UnpackValueOfviewability(Unpacker unpacker, ViewabilityObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<ViewabilityObject, int> unpackHelperParameters = default(UnpackValueTypeValueParameters<ViewabilityObject, int>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer2;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(int);
			unpackHelperParameters.MemberName = "viewability";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfviewabilityDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		///<summary>Unpacks <see cref="ViewabilityObject"/> from specified <see cref="Unpacker"/>.</summary>
		///<param name="unpacker">The <see cref="Unpacker"/> to be used to deserialization the object.</param>
		///<returns>Deserialized <see cref="ViewabilityObject"/> object.</returns>
		protected override ViewabilityObject UnpackFromCore(Unpacker unpacker)
		{
			ViewabilityObject result = default(ViewabilityObject);
			result = new ViewabilityObject();
			if (unpacker.IsArrayHeader)
			{
				return UnpackHelpers.UnpackFromArray(unpacker, result, UnpackHelpers.GetIdentity<ViewabilityObject>(), this._memberNames, this._unpackOperationList);
			}
			else
			{
				return UnpackHelpers.UnpackFromMap(unpacker, result, UnpackHelpers.GetIdentity<ViewabilityObject>(), this._unpackOperationTable);
			}
		}
	}
}
