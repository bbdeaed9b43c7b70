/*
 * MessagePack serializer for ViewabilityObject, built like the EngagementObject one but over 23
 * fields: it has no action, duration or price, and adds tick_size and viewability. Packing writes
 * the header and then the pairs. Unpacking walks the map entries, fills known keys and skips
 * unknown ones, so absent keys leave their defaults.
 */
using MsgPack;
using MsgPack.Serialization;

namespace Renranix.StatApi.Serialization
{
    /// <summary>
    /// Packs a <see cref="ViewabilityObject"/> as a map of its fields by name, in ordinal order of
    /// the names; a null field is packed as nil. Unpacks such a map.
    /// </summary>
    internal class Renranix_StatApi_Serialization_ViewabilityObjectSerializer : MessagePackSerializer<ViewabilityObject>
    {
        public Renranix_StatApi_Serialization_ViewabilityObjectSerializer(SerializationContext context) : base(context)
        {
        }

        protected override void PackToCore(Packer packer, ViewabilityObject objectTree)
        {
            // 23 is the count of pairs that follow; keep it in step with them or readers misframe
            // the stream.
            packer.PackMapHeader(23);
            packer.PackString("advertiser").PackString(objectTree.advertiser);
            packer.PackString("age");
            // Nullable age goes out as an unsigned integer or as nil.
            if (objectTree.age == null) packer.PackNull();
            else packer.Pack((ulong)objectTree.age.Value);
            packer.PackString("asset").PackString(objectTree.asset);
            packer.PackString("browser").PackString(objectTree.browser);
            packer.PackString("browser_ver").PackString(objectTree.browser_ver);
            packer.PackString("campaign").PackString(objectTree.campaign);
            packer.PackString("country").PackString(objectTree.country);
            // created is packed with the int overload and has no nil form.
            packer.PackString("created").Pack(objectTree.created);
            // desktop, generic and mobile go out as MessagePack booleans.
            packer.PackString("desktop").Pack(objectTree.desktop);
            packer.PackString("developer").PackString(objectTree.developer);
            packer.PackString("device_id").PackString(objectTree.device_id);
            packer.PackString("game").PackString(objectTree.game);
            packer.PackString("generic").Pack(objectTree.generic);
            packer.PackString("ip_addr").PackString(objectTree.ip_addr);
            packer.PackString("mobile").Pack(objectTree.mobile);
            packer.PackString("os").PackString(objectTree.os);
            packer.PackString("os_ver").PackString(objectTree.os_ver);
            packer.PackString("session").PackString(objectTree.session);
            packer.PackString("sex");
            // sex is written as the char's UTF-16 code unit, e.g. 'm' as 109.
            if (objectTree.sex == null) packer.PackNull();
            else packer.Pack((ulong)objectTree.sex.Value);
            packer.PackString("spot").PackString(objectTree.spot);
            // tick_size is a uint widened to ulong, so it is always written as an unsigned
            // integer.
            packer.PackString("tick_size").Pack((ulong)objectTree.tick_size);
            packer.PackString("version").PackString(objectTree.version);
            // viewability uses the int overload, so a negative value stays signed.
            packer.PackString("viewability").Pack(objectTree.viewability);
        }

        protected override ViewabilityObject UnpackFromCore(Unpacker unpacker)
        {
            var result = new ViewabilityObject();
            // ItemsCount counts map entries, so each pass consumes one key and one value.
            long count = unpacker.ItemsCount;
            for (long i = 0; i < count; i++)
            {
                unpacker.Read();
                string key = unpacker.LastReadData.AsString();
                unpacker.Read();
                var value = unpacker.LastReadData;
                // A key matching no case is skipped with its value already consumed, so the stream
                // stays aligned.
                switch (key)
                {
                    case "advertiser": result.advertiser = value.IsNil ? null : value.AsString(); break;
                    // checked rejects ages above 255 with OverflowException instead of truncating
                    // them.
                    case "age": result.age = value.IsNil ? (byte?)null : checked((byte)value.AsUInt64()); break;
                    case "asset": result.asset = value.IsNil ? null : value.AsString(); break;
                    case "browser": result.browser = value.IsNil ? null : value.AsString(); break;
                    case "browser_ver": result.browser_ver = value.IsNil ? null : value.AsString(); break;
                    case "campaign": result.campaign = value.IsNil ? null : value.AsString(); break;
                    case "country": result.country = value.IsNil ? null : value.AsString(); break;
                    // Non-nullable numbers have no nil branch; a value beyond int range throws
                    // OverflowException.
                    case "created": result.created = checked((int)value.AsInt64()); break;
                    // Boolean flags are read directly.
                    case "desktop": result.desktop = value.AsBoolean(); break;
                    case "developer": result.developer = value.IsNil ? null : value.AsString(); break;
                    case "device_id": result.device_id = value.IsNil ? null : value.AsString(); break;
                    case "game": result.game = value.IsNil ? null : value.AsString(); break;
                    case "generic": result.generic = value.AsBoolean(); break;
                    case "ip_addr": result.ip_addr = value.IsNil ? null : value.AsString(); break;
                    case "mobile": result.mobile = value.AsBoolean(); break;
                    case "os": result.os = value.IsNil ? null : value.AsString(); break;
                    case "os_ver": result.os_ver = value.IsNil ? null : value.AsString(); break;
                    case "session": result.session = value.IsNil ? null : value.AsString(); break;
                    // The code unit goes back to a char; a value over 65535 throws.
                    case "sex": result.sex = value.IsNil ? (char?)null : checked((char)value.AsUInt64()); break;
                    case "spot": result.spot = value.IsNil ? null : value.AsString(); break;
                    // checked cast: a tick_size above 4294967295 throws instead of being
                    // truncated.
                    case "tick_size": result.tick_size = checked((uint)value.AsUInt64()); break;
                    case "version": result.version = value.IsNil ? null : value.AsString(); break;
                    case "viewability": result.viewability = checked((int)value.AsInt64()); break;
                }
            }
            return result;
        }
    }
}
