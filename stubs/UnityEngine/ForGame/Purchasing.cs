// Stands in for Unity IAP's namespace (UnityEngine.Purchasing), which the game's IAPButtonLock names in a using;
// the game calls nothing from it (its store goes through Easy Mobile), so this only makes the namespace exist.
namespace UnityEngine.Purchasing
{
    internal static class NamespaceOnly
    {
    }
}
