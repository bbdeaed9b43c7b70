// TEMPORARY, delete when the gfx branch merges: lets 001 compile before the gfx helper's
// UnityEngine.Texture2D and UnityEngine.UI land.
namespace UnityEngine.UI
{
    internal class Placeholder
    {
    }
}
