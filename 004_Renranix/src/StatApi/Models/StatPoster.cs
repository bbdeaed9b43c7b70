/*
 * Input models for statistics events. BaseData holds per-event ids, creation time, address,
 * session and a generic flag. EngagementData and ViewabilityData add the values for their event
 * kind. StaticData holds game and device values that StatApiClient copies into every event it
 * sends.
 */
using System;

namespace Renranix.StatApi.Models
{
    internal abstract class BaseData
    {
        /// <summary>
        /// Each Guid left as Guid.Empty is sent as null.
        /// </summary>
        public Guid Advertiser;
        public Guid Campaign;
        public Guid Spot;
        public Guid Asset;
        /// <summary>
        /// Sent as whole seconds since 1970-01-01.
        /// </summary>
        public DateTime Created;
        public string IpAddr;
        public Guid Session;
        public bool Generic;
    }

    internal class EngagementData : BaseData
    {
        public string Action = null;
        public int Price = 0;
        public int Duration = 0;
    }

    internal class ViewabilityData : BaseData
    {
        public int Viewability;
        public uint TickSize;
    }

    internal sealed class StaticData
    {
        public Guid Game;
        public Guid Developer;
        public char? Sex;
        public byte? Age;
        public string Browser;
        public string BrowserVer;
        public string Os;
        public string OsVer;
        public bool Mobile;
        public string Country;
        public string Version;
        public string DeviceId;
    }
}
