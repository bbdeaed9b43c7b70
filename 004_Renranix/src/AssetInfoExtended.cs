using System;
using Renranix.API.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Renranix
{
    /// <summary>
    /// Represents extended version of AssetInfo. 
    /// This container holds more information about asset that needed to display in SmartTab.
    /// </summary>
    [Serializable]
    class AssetInfoExtended
    {
        public AssetInfo AssetInfo { get; private set; }
        
        /// <summary>
        /// Preview image.
        /// </summary>
        public Sprite Preview;
        /// <summary>
        /// Full frame image.
        /// </summary>
        public Sprite Image;
        
        /// <summary>
        /// GameObject of asset in SmartTab.
        /// </summary>
        public GameObject GO;

        /// <summary>
        /// GameObject of asset in the scene.
        /// </summary>
        public GameObject SourceGameObject;

        /// <summary>
        /// Bounds of object transformed relative to its root transform.
        /// </summary>
        public ExtendedBounds SourceObjectBounds;

        public AssetInfoExtended(Asset asset, 
                                 GameObject previewInstance, 
                                 Transform parent, 
                                 UnityAction<AssetInfoExtended> OnClick,
                                 bool AddAssetManuallyMode = false
                                )
        {
            AssetInfo = asset.AssetInfo;

            // Both sprites span the whole texture with a bottom-left pivot, so Image and Icon must
            // be non-null; AddAsset checks that before calling here.
            Image = Sprite.Create(asset.Image, new Rect(0, 0, asset.Image.width, asset.Image.height), new Vector2(0, 0));
            Preview = Sprite.Create(asset.Icon, new Rect(0, 0, asset.Icon.width, asset.Icon.height), new Vector2(0, 0));

            GO = previewInstance;
            GO.SetActive(true);
            GO.name = AssetInfo.Uid;
            GO.transform.SetParent(parent, false);
            // Places the new preview before the last two children of the content, so those two
            // keep their position at the end of the list.
            GO.transform.SetSiblingIndex(parent.childCount - 2);
            GO.transform.Find("Image").GetComponent<Image>().sprite = Preview;

            SourceGameObject = asset.GameObject;
            SourceObjectBounds = ExtendedBounds.GetExtendedBounds(SourceGameObject.transform, null);
            // Center is shifted to be relative to the source object's position, so the 3D preview
            // can frame the object wherever it stands in the scene.
            SourceObjectBounds.Center -= SourceGameObject.transform.position;
            
            if (OnClick != null)
            {
                // The click fires on pointer down, not on release, and hands this container back
                // to the caller.
                var handler = GO.AddComponent<UIPointerDownHandler>();
                handler.PointerDown = new UnityEngine.Events.UnityEvent();
                handler.PointerDown.AddListener(() => OnClick(this));
            }
        }
    }
}
