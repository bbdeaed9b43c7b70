using System;
using Newtonsoft.Json;
using UnityEngine;

namespace Renranix.API.Model
{
    /// <summary>
    /// An ad spot as the ad platform knows it; kept on the AdSpot component.
    /// </summary>
    [Serializable]
    public class SpotEdit
    {
        [SerializeField]
        private string uid;

        [JsonProperty("uid")]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }
    }
}
