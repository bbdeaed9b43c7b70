/*
 * Wire records that StatApiClient packs through the map-based MessagePack context. BaseObject
 * carries the fields common to both event kinds, and the two subclasses add engagement or
 * viewability values. StatApiClient.FillCommonFields fills these from the input models.
 */
namespace Renranix.StatApi.Serialization
{
    public abstract class BaseObject
    {
        public string developer;
        public string advertiser;
        public string campaign;
        public string game;
        public string spot;
        public string asset;
        public char? sex;
        public byte? age;
        public string browser;
        public string browser_ver;
        public string os;
        public string os_ver;
        public bool mobile;
        /// <summary>
        /// Always set to the inverse of mobile.
        /// </summary>
        public bool desktop;
        public string country;
        public string ip_addr;
        /// <summary>
        /// Seconds since the Unix epoch, stored as an int.
        /// </summary>
        public int created;
        public string session;
        public string device_id;
        public string version;
        public bool generic;
    }

    public class EngagementObject : BaseObject
    {
        public string action;
        public int price;
        public int duration;
    }

    public class ViewabilityObject : BaseObject
    {
        public int viewability;
        public uint tick_size;
    }
}
