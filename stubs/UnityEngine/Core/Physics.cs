// Stands in for UnityEngine's physics components as plain data (no simulation).
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class Rigidbody2D : Component
    {
        public bool simulated { get; set; } = true;
        public bool freezeRotation { get; set; }
    }
}
