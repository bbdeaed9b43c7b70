using System;
using System.Collections.Generic;
using MsgPack;
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
	/// <summary>Implements serialization of <see cref="EngagementObject"/>, in the form of the generated serializers: each public field is one entry, named as the field.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.8.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Renranix_StatApi_Serialization_EngagementObjectSerializer : MessagePackSerializer<EngagementObject>
	{
		
		private MessagePackSerializer<string> _serializer0;
		
		private MessagePackSerializer<byte?> _serializer1;
		
		private MessagePackSerializer<int> _serializer2;
		
		private MessagePackSerializer<bool> _serializer3;
		
		private MessagePackSerializer<char?> _serializer4;
		
		private IList<Action<Packer, EngagementObject>> _packOperationList;
		
		private IDictionary<string, Action<Packer, EngagementObject>> _packOperationTable;
		
		private IDictionary<string, Func<EngagementObject, bool>> _nullCheckersTable;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfactionDelegate;
		
		private Func<Unpacker, Type, string, string> MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfadvertiserDelegate;
		
		private Action<EngagementObject, byte?> this_SetUnpackedValueOfageDelegate;
		
		private Func<Unpacker, Type, string, byte?> MsgPack_Serialization_UnpackHelpers_UnpackNullableByteValueDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfassetDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfbrowserDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfbrowser_verDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfcampaignDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfcountryDelegate;
		
		private Action<EngagementObject, int> this_SetUnpackedValueOfcreatedDelegate;
		
		private Func<Unpacker, Type, string, int> MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
		
		private Action<EngagementObject, bool> this_SetUnpackedValueOfdesktopDelegate;
		
		private Func<Unpacker, Type, string, bool> MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfdeveloperDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfdevice_idDelegate;
		
		private Action<EngagementObject, int> this_SetUnpackedValueOfdurationDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfgameDelegate;
		
		private Action<EngagementObject, bool> this_SetUnpackedValueOfgenericDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfip_addrDelegate;
		
		private Action<EngagementObject, bool> this_SetUnpackedValueOfmobileDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfosDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfos_verDelegate;
		
		private Action<EngagementObject, int> this_SetUnpackedValueOfpriceDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfsessionDelegate;
		
		private Action<EngagementObject, char?> this_SetUnpackedValueOfsexDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfspotDelegate;
		
		private Action<EngagementObject, string> this_SetUnpackedValueOfversionDelegate;
		
		private IList<string> _memberNames;
		
		private IList<Action<Unpacker, EngagementObject, int, int>> _unpackOperationList;
		
		private IDictionary<string, Action<Unpacker, EngagementObject, int, int>> _unpackOperationTable;
		
		/// <summary>Initializes a new instance of the <see cref="Renranix_StatApi_Serialization_EngagementObjectSerializer"/> class.</summary>
		///<param name="context"><see cref="SerializationContext"/> instance which holds configuration and dependencies of new serializer instance.</param>
		public Renranix_StatApi_Serialization_EngagementObjectSerializer(SerializationContext context) : 
				base(context)
		{
			PolymorphismSchema schema0 = default(PolymorphismSchema);
			// create schema object for member 'action'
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
			Action<Packer, EngagementObject>[] operationList = new Action<Packer, EngagementObject>[]{
					new Action<Packer, EngagementObject>(this.PackValueOfaction), 
					new Action<Packer, EngagementObject>(this.PackValueOfadvertiser), 
					new Action<Packer, EngagementObject>(this.PackValueOfage), 
					new Action<Packer, EngagementObject>(this.PackValueOfasset), 
					new Action<Packer, EngagementObject>(this.PackValueOfbrowser), 
					new Action<Packer, EngagementObject>(this.PackValueOfbrowser_ver), 
					new Action<Packer, EngagementObject>(this.PackValueOfcampaign), 
					new Action<Packer, EngagementObject>(this.PackValueOfcountry), 
					new Action<Packer, EngagementObject>(this.PackValueOfcreated), 
					new Action<Packer, EngagementObject>(this.PackValueOfdesktop), 
					new Action<Packer, EngagementObject>(this.PackValueOfdeveloper), 
					new Action<Packer, EngagementObject>(this.PackValueOfdevice_id), 
					new Action<Packer, EngagementObject>(this.PackValueOfduration), 
					new Action<Packer, EngagementObject>(this.PackValueOfgame), 
					new Action<Packer, EngagementObject>(this.PackValueOfgeneric), 
					new Action<Packer, EngagementObject>(this.PackValueOfip_addr), 
					new Action<Packer, EngagementObject>(this.PackValueOfmobile), 
					new Action<Packer, EngagementObject>(this.PackValueOfos), 
					new Action<Packer, EngagementObject>(this.PackValueOfos_ver), 
					new Action<Packer, EngagementObject>(this.PackValueOfprice), 
					new Action<Packer, EngagementObject>(this.PackValueOfsession), 
					new Action<Packer, EngagementObject>(this.PackValueOfsex), 
					new Action<Packer, EngagementObject>(this.PackValueOfspot), 
					new Action<Packer, EngagementObject>(this.PackValueOfversion)};
			this._packOperationList = operationList;
			IDictionary<string, Action<Packer, EngagementObject>> operationTable = new Dictionary<string, Action<Packer, EngagementObject>>(24);
			operationTable["action"] = new Action<Packer, EngagementObject>(this.PackValueOfaction);
			operationTable["advertiser"] = new Action<Packer, EngagementObject>(this.PackValueOfadvertiser);
			operationTable["age"] = new Action<Packer, EngagementObject>(this.PackValueOfage);
			operationTable["asset"] = new Action<Packer, EngagementObject>(this.PackValueOfasset);
			operationTable["browser"] = new Action<Packer, EngagementObject>(this.PackValueOfbrowser);
			operationTable["browser_ver"] = new Action<Packer, EngagementObject>(this.PackValueOfbrowser_ver);
			operationTable["campaign"] = new Action<Packer, EngagementObject>(this.PackValueOfcampaign);
			operationTable["country"] = new Action<Packer, EngagementObject>(this.PackValueOfcountry);
			operationTable["created"] = new Action<Packer, EngagementObject>(this.PackValueOfcreated);
			operationTable["desktop"] = new Action<Packer, EngagementObject>(this.PackValueOfdesktop);
			operationTable["developer"] = new Action<Packer, EngagementObject>(this.PackValueOfdeveloper);
			operationTable["device_id"] = new Action<Packer, EngagementObject>(this.PackValueOfdevice_id);
			operationTable["duration"] = new Action<Packer, EngagementObject>(this.PackValueOfduration);
			operationTable["game"] = new Action<Packer, EngagementObject>(this.PackValueOfgame);
			operationTable["generic"] = new Action<Packer, EngagementObject>(this.PackValueOfgeneric);
			operationTable["ip_addr"] = new Action<Packer, EngagementObject>(this.PackValueOfip_addr);
			operationTable["mobile"] = new Action<Packer, EngagementObject>(this.PackValueOfmobile);
			operationTable["os"] = new Action<Packer, EngagementObject>(this.PackValueOfos);
			operationTable["os_ver"] = new Action<Packer, EngagementObject>(this.PackValueOfos_ver);
			operationTable["price"] = new Action<Packer, EngagementObject>(this.PackValueOfprice);
			operationTable["session"] = new Action<Packer, EngagementObject>(this.PackValueOfsession);
			operationTable["sex"] = new Action<Packer, EngagementObject>(this.PackValueOfsex);
			operationTable["spot"] = new Action<Packer, EngagementObject>(this.PackValueOfspot);
			operationTable["version"] = new Action<Packer, EngagementObject>(this.PackValueOfversion);
			this._packOperationTable = operationTable;
			IDictionary<string, Func<EngagementObject, bool>> checkerTable = new Dictionary<string, Func<EngagementObject, bool>>(18);
			checkerTable["action"] = new Func<EngagementObject, bool>(this.IsactionNull);
			checkerTable["advertiser"] = new Func<EngagementObject, bool>(this.IsadvertiserNull);
			checkerTable["age"] = new Func<EngagementObject, bool>(this.IsageNull);
			checkerTable["asset"] = new Func<EngagementObject, bool>(this.IsassetNull);
			checkerTable["browser"] = new Func<EngagementObject, bool>(this.IsbrowserNull);
			checkerTable["browser_ver"] = new Func<EngagementObject, bool>(this.Isbrowser_verNull);
			checkerTable["campaign"] = new Func<EngagementObject, bool>(this.IscampaignNull);
			checkerTable["country"] = new Func<EngagementObject, bool>(this.IscountryNull);
			checkerTable["developer"] = new Func<EngagementObject, bool>(this.IsdeveloperNull);
			checkerTable["device_id"] = new Func<EngagementObject, bool>(this.Isdevice_idNull);
			checkerTable["game"] = new Func<EngagementObject, bool>(this.IsgameNull);
			checkerTable["ip_addr"] = new Func<EngagementObject, bool>(this.Isip_addrNull);
			checkerTable["os"] = new Func<EngagementObject, bool>(this.IsosNull);
			checkerTable["os_ver"] = new Func<EngagementObject, bool>(this.Isos_verNull);
			checkerTable["session"] = new Func<EngagementObject, bool>(this.IssessionNull);
			checkerTable["sex"] = new Func<EngagementObject, bool>(this.IssexNull);
			checkerTable["spot"] = new Func<EngagementObject, bool>(this.IsspotNull);
			checkerTable["version"] = new Func<EngagementObject, bool>(this.IsversionNull);
			this._nullCheckersTable = checkerTable;
			Action<Unpacker, EngagementObject, int, int>[] unpackOperationList = new Action<Unpacker, EngagementObject, int, int>[]{
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfaction), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfadvertiser), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfage), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfasset), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfbrowser), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfbrowser_ver), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcampaign), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcountry), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcreated), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdesktop), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdeveloper), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdevice_id), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfduration), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfgame), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfgeneric), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfip_addr), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfmobile), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfos), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfos_ver), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfprice), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfsession), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfsex), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfspot), 
					new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfversion)};
			this._unpackOperationList = unpackOperationList;
			IDictionary<string, Action<Unpacker, EngagementObject, int, int>> unpackOperationTable = new Dictionary<string, Action<Unpacker, EngagementObject, int, int>>(24);
			unpackOperationTable["action"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfaction);
			unpackOperationTable["advertiser"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfadvertiser);
			unpackOperationTable["age"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfage);
			unpackOperationTable["asset"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfasset);
			unpackOperationTable["browser"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfbrowser);
			unpackOperationTable["browser_ver"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfbrowser_ver);
			unpackOperationTable["campaign"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcampaign);
			unpackOperationTable["country"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcountry);
			unpackOperationTable["created"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfcreated);
			unpackOperationTable["desktop"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdesktop);
			unpackOperationTable["developer"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdeveloper);
			unpackOperationTable["device_id"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfdevice_id);
			unpackOperationTable["duration"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfduration);
			unpackOperationTable["game"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfgame);
			unpackOperationTable["generic"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfgeneric);
			unpackOperationTable["ip_addr"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfip_addr);
			unpackOperationTable["mobile"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfmobile);
			unpackOperationTable["os"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfos);
			unpackOperationTable["os_ver"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfos_ver);
			unpackOperationTable["price"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfprice);
			unpackOperationTable["session"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfsession);
			unpackOperationTable["sex"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfsex);
			unpackOperationTable["spot"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfspot);
			unpackOperationTable["version"] = new Action<Unpacker, EngagementObject, int, int>(this.UnpackValueOfversion);
			this._unpackOperationTable = unpackOperationTable;
			// the member order definition is already sorted.
			this._memberNames = new string[]{
					"action", 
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
					"duration", 
					"game", 
					"generic", 
					"ip_addr", 
					"mobile", 
					"os", 
					"os_ver", 
					"price", 
					"session", 
					"sex", 
					"spot", 
					"version"};
			this.this_SetUnpackedValueOfactionDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfaction);
			this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate = new Func<Unpacker, Type, string, string>(UnpackHelpers.UnpackStringValue);
			this.this_SetUnpackedValueOfadvertiserDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfadvertiser);
			this.this_SetUnpackedValueOfageDelegate = new Action<EngagementObject, byte?>(this.SetUnpackedValueOfage);
			this.MsgPack_Serialization_UnpackHelpers_UnpackNullableByteValueDelegate = new Func<Unpacker, Type, string, byte?>(UnpackHelpers.UnpackNullableByteValue);
			this.this_SetUnpackedValueOfassetDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfasset);
			this.this_SetUnpackedValueOfbrowserDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfbrowser);
			this.this_SetUnpackedValueOfbrowser_verDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfbrowser_ver);
			this.this_SetUnpackedValueOfcampaignDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfcampaign);
			this.this_SetUnpackedValueOfcountryDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfcountry);
			this.this_SetUnpackedValueOfcreatedDelegate = new Action<EngagementObject, int>(this.SetUnpackedValueOfcreated);
			this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate = new Func<Unpacker, Type, string, int>(UnpackHelpers.UnpackInt32Value);
			this.this_SetUnpackedValueOfdesktopDelegate = new Action<EngagementObject, bool>(this.SetUnpackedValueOfdesktop);
			this.MsgPack_Serialization_UnpackHelpers_UnpackBooleanValueDelegate = new Func<Unpacker, Type, string, bool>(UnpackHelpers.UnpackBooleanValue);
			this.this_SetUnpackedValueOfdeveloperDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfdeveloper);
			this.this_SetUnpackedValueOfdevice_idDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfdevice_id);
			this.this_SetUnpackedValueOfdurationDelegate = new Action<EngagementObject, int>(this.SetUnpackedValueOfduration);
			this.this_SetUnpackedValueOfgameDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfgame);
			this.this_SetUnpackedValueOfgenericDelegate = new Action<EngagementObject, bool>(this.SetUnpackedValueOfgeneric);
			this.this_SetUnpackedValueOfip_addrDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfip_addr);
			this.this_SetUnpackedValueOfmobileDelegate = new Action<EngagementObject, bool>(this.SetUnpackedValueOfmobile);
			this.this_SetUnpackedValueOfosDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfos);
			this.this_SetUnpackedValueOfos_verDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfos_ver);
			this.this_SetUnpackedValueOfpriceDelegate = new Action<EngagementObject, int>(this.SetUnpackedValueOfprice);
			this.this_SetUnpackedValueOfsessionDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfsession);
			this.this_SetUnpackedValueOfsexDelegate = new Action<EngagementObject, char?>(this.SetUnpackedValueOfsex);
			this.this_SetUnpackedValueOfspotDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfspot);
			this.this_SetUnpackedValueOfversionDelegate = new Action<EngagementObject, string>(this.SetUnpackedValueOfversion);
		}
		
		private void PackValueOfaction(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.action);
		}
		
		private bool IsactionNull(EngagementObject objectTree)
		{
			return (objectTree.action == null);
		}
		
		private void PackValueOfadvertiser(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.advertiser);
		}
		
		private bool IsadvertiserNull(EngagementObject objectTree)
		{
			return (objectTree.advertiser == null);
		}
		
		private void PackValueOfage(Packer packer, EngagementObject objectTree)
		{
			this._serializer1.PackTo(packer, objectTree.age);
		}
		
		private bool IsageNull(EngagementObject objectTree)
		{
			return (objectTree.age == null);
		}
		
		private void PackValueOfasset(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.asset);
		}
		
		private bool IsassetNull(EngagementObject objectTree)
		{
			return (objectTree.asset == null);
		}
		
		private void PackValueOfbrowser(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.browser);
		}
		
		private bool IsbrowserNull(EngagementObject objectTree)
		{
			return (objectTree.browser == null);
		}
		
		private void PackValueOfbrowser_ver(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.browser_ver);
		}
		
		private bool Isbrowser_verNull(EngagementObject objectTree)
		{
			return (objectTree.browser_ver == null);
		}
		
		private void PackValueOfcampaign(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.campaign);
		}
		
		private bool IscampaignNull(EngagementObject objectTree)
		{
			return (objectTree.campaign == null);
		}
		
		private void PackValueOfcountry(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.country);
		}
		
		private bool IscountryNull(EngagementObject objectTree)
		{
			return (objectTree.country == null);
		}
		
		private void PackValueOfcreated(Packer packer, EngagementObject objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.created);
		}
		
		private void PackValueOfdesktop(Packer packer, EngagementObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.desktop);
		}
		
		private void PackValueOfdeveloper(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.developer);
		}
		
		private bool IsdeveloperNull(EngagementObject objectTree)
		{
			return (objectTree.developer == null);
		}
		
		private void PackValueOfdevice_id(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.device_id);
		}
		
		private bool Isdevice_idNull(EngagementObject objectTree)
		{
			return (objectTree.device_id == null);
		}
		
		private void PackValueOfduration(Packer packer, EngagementObject objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.duration);
		}
		
		private void PackValueOfgame(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.game);
		}
		
		private bool IsgameNull(EngagementObject objectTree)
		{
			return (objectTree.game == null);
		}
		
		private void PackValueOfgeneric(Packer packer, EngagementObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.generic);
		}
		
		private void PackValueOfip_addr(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.ip_addr);
		}
		
		private bool Isip_addrNull(EngagementObject objectTree)
		{
			return (objectTree.ip_addr == null);
		}
		
		private void PackValueOfmobile(Packer packer, EngagementObject objectTree)
		{
			this._serializer3.PackTo(packer, objectTree.mobile);
		}
		
		private void PackValueOfos(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.os);
		}
		
		private bool IsosNull(EngagementObject objectTree)
		{
			return (objectTree.os == null);
		}
		
		private void PackValueOfos_ver(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.os_ver);
		}
		
		private bool Isos_verNull(EngagementObject objectTree)
		{
			return (objectTree.os_ver == null);
		}
		
		private void PackValueOfprice(Packer packer, EngagementObject objectTree)
		{
			this._serializer2.PackTo(packer, objectTree.price);
		}
		
		private void PackValueOfsession(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.session);
		}
		
		private bool IssessionNull(EngagementObject objectTree)
		{
			return (objectTree.session == null);
		}
		
		private void PackValueOfsex(Packer packer, EngagementObject objectTree)
		{
			this._serializer4.PackTo(packer, objectTree.sex);
		}
		
		private bool IssexNull(EngagementObject objectTree)
		{
			return (objectTree.sex == null);
		}
		
		private void PackValueOfspot(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.spot);
		}
		
		private bool IsspotNull(EngagementObject objectTree)
		{
			return (objectTree.spot == null);
		}
		
		private void PackValueOfversion(Packer packer, EngagementObject objectTree)
		{
			this._serializer0.PackTo(packer, objectTree.version);
		}
		
		private bool IsversionNull(EngagementObject objectTree)
		{
			return (objectTree.version == null);
		}
		
		///<summary>Packs values of the specified <see cref="EngagementObject"/>.</summary>
		///<param name="packer">The <see cref="Packer"/> which the <paramref name="objectTree"/> are serialized.</param>
		///<param name="objectTree"><see cref="EngagementObject"/> which has values to be serialized. This value will not be <c>null</c>.</param>
		protected override void PackToCore(Packer packer, EngagementObject objectTree)
		{
			PackToArrayParameters<EngagementObject> arrayPackHelperParameters = default(PackToArrayParameters<EngagementObject>);
			arrayPackHelperParameters.Packer = packer;
			arrayPackHelperParameters.Target = objectTree;
			arrayPackHelperParameters.Operations = this._packOperationList;
			PackToMapParameters<EngagementObject> mapPackHelperParameters = default(PackToMapParameters<EngagementObject>);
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
		
		private void SetUnpackedValueOfaction(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.action = unpackedValue;
		}
		
		private void UnpackValueOfaction(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer0;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(string);
			unpackHelperParameters.MemberName = "action";
			unpackHelperParameters.NilImplication = NilImplication.MemberDefault;
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackStringValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfactionDelegate;
			UnpackHelpers.UnpackReferenceTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfadvertiser(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.advertiser = unpackedValue;
		}
		
		private void UnpackValueOfadvertiser(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfage(EngagementObject unpackingContext, byte? unpackedValue)
		{
			unpackingContext.age = unpackedValue;
		}
		
		private void UnpackValueOfage(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, byte?> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, byte?>);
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
		
		private void SetUnpackedValueOfasset(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.asset = unpackedValue;
		}
		
		private void UnpackValueOfasset(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfbrowser(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.browser = unpackedValue;
		}
		
		private void UnpackValueOfbrowser(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfbrowser_ver(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.browser_ver = unpackedValue;
		}
		
		private void UnpackValueOfbrowser_ver(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfcampaign(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.campaign = unpackedValue;
		}
		
		private void UnpackValueOfcampaign(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfcountry(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.country = unpackedValue;
		}
		
		private void UnpackValueOfcountry(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfcreated(EngagementObject unpackingContext, int unpackedValue)
		{
			unpackingContext.created = unpackedValue;
		}
		
		private void UnpackValueOfcreated(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, int> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, int>);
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
		
		private void SetUnpackedValueOfdesktop(EngagementObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.desktop = unpackedValue;
		}
		
		private void UnpackValueOfdesktop(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, bool>);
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
		
		private void SetUnpackedValueOfdeveloper(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.developer = unpackedValue;
		}
		
		private void UnpackValueOfdeveloper(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfdevice_id(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.device_id = unpackedValue;
		}
		
		private void UnpackValueOfdevice_id(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfduration(EngagementObject unpackingContext, int unpackedValue)
		{
			unpackingContext.duration = unpackedValue;
		}
		
		private void UnpackValueOfduration(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, int> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, int>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer2;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(int);
			unpackHelperParameters.MemberName = "duration";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfdurationDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfgame(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.game = unpackedValue;
		}
		
		private void UnpackValueOfgame(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfgeneric(EngagementObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.generic = unpackedValue;
		}
		
		private void UnpackValueOfgeneric(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, bool>);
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
		
		private void SetUnpackedValueOfip_addr(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.ip_addr = unpackedValue;
		}
		
		private void UnpackValueOfip_addr(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfmobile(EngagementObject unpackingContext, bool unpackedValue)
		{
			unpackingContext.mobile = unpackedValue;
		}
		
		private void UnpackValueOfmobile(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, bool> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, bool>);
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
		
		private void SetUnpackedValueOfos(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.os = unpackedValue;
		}
		
		private void UnpackValueOfos(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfos_ver(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.os_ver = unpackedValue;
		}
		
		private void UnpackValueOfos_ver(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfprice(EngagementObject unpackingContext, int unpackedValue)
		{
			unpackingContext.price = unpackedValue;
		}
		
		private void UnpackValueOfprice(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, int> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, int>);
			unpackHelperParameters.Unpacker = unpacker;
			unpackHelperParameters.UnpackingContext = unpackingContext;
			unpackHelperParameters.Serializer = this._serializer2;
			unpackHelperParameters.ItemsCount = itemsCount;
			unpackHelperParameters.Unpacked = indexOfItem;
			unpackHelperParameters.TargetObjectType = typeof(int);
			unpackHelperParameters.MemberName = "price";
			unpackHelperParameters.DirectRead = this.MsgPack_Serialization_UnpackHelpers_UnpackInt32ValueDelegate;
			unpackHelperParameters.Setter = this.this_SetUnpackedValueOfpriceDelegate;
			UnpackHelpers.UnpackValueTypeValue(ref unpackHelperParameters);
		}
		
		private void SetUnpackedValueOfsession(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.session = unpackedValue;
		}
		
		private void UnpackValueOfsession(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfsex(EngagementObject unpackingContext, char? unpackedValue)
		{
			unpackingContext.sex = unpackedValue;
		}
		
		private void UnpackValueOfsex(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackValueTypeValueParameters<EngagementObject, char?> unpackHelperParameters = default(UnpackValueTypeValueParameters<EngagementObject, char?>);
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
		
		private void SetUnpackedValueOfspot(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.spot = unpackedValue;
		}
		
		private void UnpackValueOfspot(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		private void SetUnpackedValueOfversion(EngagementObject unpackingContext, string unpackedValue)
		{
			unpackingContext.version = unpackedValue;
		}
		
		private void UnpackValueOfversion(Unpacker unpacker, EngagementObject unpackingContext, int indexOfItem, int itemsCount)
		{
			UnpackReferenceTypeValueParameters<EngagementObject, string> unpackHelperParameters = default(UnpackReferenceTypeValueParameters<EngagementObject, string>);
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
		
		///<summary>Unpacks <see cref="EngagementObject"/> from specified <see cref="Unpacker"/>.</summary>
		///<param name="unpacker">The <see cref="Unpacker"/> to be used to deserialization the object.</param>
		///<returns>Deserialized <see cref="EngagementObject"/> object.</returns>
		protected override EngagementObject UnpackFromCore(Unpacker unpacker)
		{
			EngagementObject result = default(EngagementObject);
			result = new EngagementObject();
			if (unpacker.IsArrayHeader)
			{
				return UnpackHelpers.UnpackFromArray(unpacker, result, UnpackHelpers.GetIdentity<EngagementObject>(), this._memberNames, this._unpackOperationList);
			}
			else
			{
				return UnpackHelpers.UnpackFromMap(unpacker, result, UnpackHelpers.GetIdentity<EngagementObject>(), this._unpackOperationTable);
			}
		}
	}
}
