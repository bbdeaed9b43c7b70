using UnityEngine;

namespace Renranix.Statistics
{
    /// <summary>
    /// The offscreen camera and the size of the texture it renders to.
    /// </summary>
    internal interface ICameraProcessorInfo
    {
        int RenderTextureWidth { get; }

        int RenderTextureHeight { get; }

        Camera RenderCamera { get; }
    }
}
