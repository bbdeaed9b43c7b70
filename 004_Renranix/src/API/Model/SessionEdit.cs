using Newtonsoft.Json;

namespace Renranix.API.Model
{
    /// <summary>
    /// What the SDK sends to create a game session.
    /// </summary>
    public class SessionEdit
    {
        [JsonProperty("device_id")]
        public string DeviceId { get; set; }
    }
}
