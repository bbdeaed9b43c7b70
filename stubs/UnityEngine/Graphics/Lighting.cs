// Stand-in for Unity's Light and RenderSettings: values are kept, nothing is lit.
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// Light and RenderSettings only store their values and nothing reads them. LightShadows offers
    /// only None, while Unity also has Hard and Soft.
    /// </summary>
    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2,
        Area = 3,
    }

    public enum LightShadows
    {
        None = 0,
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public LightShadows shadows { get; set; }
        public int cullingMask { get; set; } = -1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static AmbientMode ambientMode { get; set; } = AmbientMode.Skybox;
        public static float ambientIntensity { get; set; } = 1f;
        public static DefaultReflectionMode defaultReflectionMode { get; set; } = DefaultReflectionMode.Skybox;
        public static float reflectionIntensity { get; set; } = 1f;
        public static Light sun { get; set; }
    }
}
