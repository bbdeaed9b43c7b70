// Stands in for DOTween's plug-in options namespace (DG.Tweening.Plugins.Options) that the game's GoalRewardAnim
// names in a using; the game calls nothing from it, so this only makes the namespace exist.
namespace DG.Tweening.Plugins.Options
{
    internal static class NamespaceOnly
    {
    }
}
