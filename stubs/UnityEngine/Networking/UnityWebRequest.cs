// Stand-in for UnityEngine.Networking: the project's files name the namespace (their requests go
// through UnityEngine.WWW) and call none of its members; this declares the namespace.
namespace UnityEngine.Networking
{
    public static class UnityWebRequestStandIn
    {
    }
}
