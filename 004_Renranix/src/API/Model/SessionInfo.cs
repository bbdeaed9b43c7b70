/*
 * Data object Json.NET fills from the platform's session JSON through the JsonProperty names.
 */
using Newtonsoft.Json;

namespace Renranix.API.Model
{
    /// <summary>
    /// A game session as the ad platform created it.
    /// </summary>
    public class SessionInfo
    {
        [JsonProperty("uid")]
        public string Uid { get; set; }

        [JsonProperty("sex")]
        public string Sex { get; set; }

        /// <summary>
        /// Nullable, so a missing or null age stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("age")]
        public int? Age { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("developer_uid")]
        public string DeveloperUid { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId { get; set; }

        [JsonProperty("ip_addr")]
        public string IpAddr { get; set; }
    }
}
