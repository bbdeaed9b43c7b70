// Stands in for the TKUnity namespace that the game's TimeManager names in a using; the game calls nothing from
// it, so this only makes the namespace exist.
namespace TKUnity
{
    internal static class NamespaceOnly
    {
    }
}
