// Stand-in for UnityEngine.Purchasing: 007 names the namespace (its store goes through Easy Mobile)
// and calls none of its members; this declares the namespace.
namespace UnityEngine.Purchasing
{
    public static class PurchasingStandIn
    {
    }
}
