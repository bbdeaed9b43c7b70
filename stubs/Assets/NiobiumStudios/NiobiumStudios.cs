// Stands in for the NiobiumStudios namespace that the game's MELNEVIK_IAPManager names in a using; the game
// calls nothing from it, so this only makes the namespace exist.
namespace NiobiumStudios
{
    internal static class NamespaceOnly
    {
    }
}
