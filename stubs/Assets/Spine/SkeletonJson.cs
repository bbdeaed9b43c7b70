// Stands in for Spine's JSON skeleton loader (Spine.SkeletonJson); the game only looks it up.
namespace Spine
{
    public class SkeletonJson
    {
    }
}
