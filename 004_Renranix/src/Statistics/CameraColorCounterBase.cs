using System.Collections.Generic;
using UnityEngine;

namespace Renranix.Statistics
{
    /// <summary>
    /// Gives each tracked object its own ID colour, renders the processor's camera with the
    /// replacement shader (which draws objects in their ID colours) and counts the pixels of each
    /// colour in the result.
    /// </summary>
    internal abstract class CameraColorCounterBase : ICameraSubscriber
    {
        private readonly Transform owner;
        private readonly Shader replacementShader;
        private Texture2D texture;

        /// <summary>
        /// The ID colour of each object, by instance ID.
        /// </summary>
        protected Dictionary<int, Color32> ObjectIdColors { get; private set; }

        /// <summary>
        /// The pixels of each ID colour in the last render.
        /// </summary>
        protected Dictionary<Color32, int> PixelCounter { get; private set; }

        protected CameraColorCounterBase(Transform owner, Shader replacementShader)
        {
            this.owner = owner;
            this.replacementShader = replacementShader;
            ObjectIdColors = new Dictionary<int, Color32>();
            PixelCounter = new Dictionary<Color32, int>(new Color32EqualityComparer());
        }

        protected Color32 GetUniqColor(int id)
        {
            var color = RenranixStatisticsUtils.GetIDColor(id);
            ObjectIdColors[id] = color;
            PixelCounter[color] = 0;
            return color;
        }

        protected void RemoveColorForObject(int id)
        {
            Color32 color;
            if (ObjectIdColors.TryGetValue(id, out color))
            {
                ObjectIdColors.Remove(id);
                PixelCounter.Remove(color);
            }
        }

        protected abstract void OnBeforeColorCalculation(ICameraProcessorInfo info);

        protected abstract void OnAfterColorCalculation(ICameraProcessorInfo info);

        public void OnPreRender(ICameraProcessorInfo info)
        {
            info.RenderCamera.SetReplacementShader(replacementShader, "");
            OnBeforeColorCalculation(info);
        }

        public void OnPostRender(ICameraProcessorInfo info)
        {
            if (texture == null)
            {
                texture = new Texture2D(info.RenderTextureWidth, info.RenderTextureHeight, TextureFormat.ARGB32, false);
            }

            var active = RenderTexture.active;
            RenderTexture.active = info.RenderCamera.targetTexture;
            texture.ReadPixels(new Rect(0, 0, info.RenderTextureWidth, info.RenderTextureHeight), 0, 0);
            texture.Apply();
            RenderTexture.active = active;

            TextureColorCounter.Count(texture, PixelCounter);
            OnAfterColorCalculation(info);
        }
    }
}
