using UnityEngine;

namespace Renranix.Statistics
{
    /// <summary>
    /// What a subscriber needs of the processor: the camera that renders and the size of its
    /// render texture.
    /// </summary>
    internal interface ICameraProcessorInfo
    {
        int RenderTextureWidth { get; }

        int RenderTextureHeight { get; }

        Camera RenderCamera { get; }
    }
}
