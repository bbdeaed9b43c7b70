// Stands in for UnityEngine's physics components. 3D colliders are plain data; 2D physics is the least the
// game needs: a simulated Rigidbody2D falls under Unity's default gravity (times its gravityScale), and a
// trigger box sends OnTriggerEnter2D to the objects of both colliders in the frame where a body's box first
// overlaps it (no collisions, no forces).
using System;
using System.Collections.Generic;
using System.Linq;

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
        public bool isTrigger { get; set; }
    }

    /// <summary>A box of that size (scaled as its object is) centred on its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 distance = transform.position - other.transform.position;
            Vector2 reach = (Vector2.Scale(size, transform.lossyScale) + Vector2.Scale(other.size, other.transform.lossyScale)) / 2;
            return Mathf.Abs(distance.x) < Mathf.Abs(reach.x) && Mathf.Abs(distance.y) < Mathf.Abs(reach.y);
        }
    }

    public sealed class Rigidbody2D : Component
    {
        public bool simulated { get; set; } = true;
        public bool freezeRotation { get; set; }
        public float gravityScale { get; set; } = 1f;
        internal Vector2 velocity;
    }

    /// <summary>Stand-in only (not a Unity API): the 2D physics step of each frame, after Start and before Update.</summary>
    internal static class Physics2DWorld
    {
        private static readonly Vector2 gravity = new Vector2(0, -9.81f);
        private static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

        internal static void Step(float deltaTime)
        {
            List<GameObject> active = PlayerLoop.gameObjects.Where(go => !go.destroyed && go.activeInHierarchy).ToList();
            List<Rigidbody2D> bodies = active.SelectMany(go => go.components.OfType<Rigidbody2D>()).Where(b => b.simulated).ToList();
            List<BoxCollider2D> triggers = active.SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(c => c.isTrigger && c.enabled).ToList();
            HashSet<Tuple<Collider2D, Collider2D>> overlapping = new HashSet<Tuple<Collider2D, Collider2D>>();
            foreach (Rigidbody2D body in bodies)
            {
                body.velocity += gravity * body.gravityScale * deltaTime;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
                foreach (BoxCollider2D box in body.GetComponents<BoxCollider2D>().Where(c => c.enabled))
                {
                    foreach (BoxCollider2D trigger in triggers.Where(t => t != box && t.Overlaps(box)))
                    {
                        Tuple<Collider2D, Collider2D> pair = Tuple.Create<Collider2D, Collider2D>(box, trigger);
                        overlapping.Add(pair);
                        if (touching.Contains(pair)) continue;
                        PlayerLoop.SendMessage(trigger.gameObject, "OnTriggerEnter2D", box);
                        PlayerLoop.SendMessage(box.gameObject, "OnTriggerEnter2D", trigger);
                    }
                }
            }
            touching = overlapping;
        }
    }
}
