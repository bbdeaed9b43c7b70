// Stands in for UnityEngine.LayerMask: Unity's built-in layer names.
namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Length ? names[layer] : string.Empty;
        }
    }
}
