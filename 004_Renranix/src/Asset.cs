using Renranix.API.Model;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// An asset's info with its loaded object and pictures; empty while it has no object.
    /// </summary>
    public class Asset
    {
        public AssetInfo AssetInfo { get; private set; }

        public GameObject GameObject { get; set; }

        public Texture2D Icon { get; set; }

        public Texture2D Image { get; set; }

        public bool IsEmpty
        {
            get { return GameObject == null; }
        }

        public Asset(AssetInfo assetInfo)
        {
            AssetInfo = assetInfo;
        }
    }
}
