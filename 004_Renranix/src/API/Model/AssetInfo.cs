/*
 * Plain data object that Json.NET fills from the platform's snake_case keys through the
 * JsonProperty names; it has no behaviour.
 */
using Newtonsoft.Json;

namespace Renranix.API.Model
{
    /// <summary>
    /// An asset as the ad platform describes it; file and video fields are URLs.
    /// </summary>
    public class AssetInfo
    {
        /// <summary>
        /// Uid and Id are mapped separately; keys the JSON omits leave null, or 0 for Id.
        /// </summary>
        [JsonProperty("uid")]
        public string Uid { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("where_to_buy")]
        public string WhereToBuy { get; set; }

        /// <summary>
        /// One video and one file field per platform kind; nothing here selects among them.
        /// </summary>
        [JsonProperty("video_mobile")]
        public string VideoMobile { get; set; }

        [JsonProperty("video_standalone")]
        public string VideoStandalone { get; set; }

        [JsonProperty("file_standalone")]
        public string FileStandalone { get; set; }

        [JsonProperty("file_ios")]
        public string FileIos { get; set; }

        [JsonProperty("file_android")]
        public string FileAndroid { get; set; }

        [JsonProperty("file_icon")]
        public string FileIcon { get; set; }

        [JsonProperty("file_image")]
        public string FileImage { get; set; }

        /// <summary>
        /// Links the asset to its advertiser and campaign by uid.
        /// </summary>
        [JsonProperty("advertiser_uid")]
        public string AdvertiserUid { get; set; }

        [JsonProperty("campaign_uid")]
        public string CampaignUid { get; set; }
    }
}
