// Stands in for Spine's bone (Spine.Bone); the game only declares a field of this type.
namespace Spine
{
    public class Bone
    {
    }
}
