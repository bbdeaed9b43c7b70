using Newtonsoft.Json;

namespace Renranix.API.Model
{
    /// <summary>
    /// A coupon saved for an asset in a game session.
    /// </summary>
    public class Coupon
    {
        [JsonProperty("asset")]
        public int Asset { get; set; }

        [JsonProperty("session")]
        public string Session { get; set; }
    }
}
