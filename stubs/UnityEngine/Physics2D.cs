// Stand-in for UnityEngine's 2D physics (Unity can't be had here): nothing is simulated; a pushed body lands
// on the next physics step (OnCollisionEnter2D), and a raycast finds the colliders whose circle holds the point.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        internal int pushFrame;

        public void AddForce(Vector2 force)
        {
            pushFrame = Engine.frameCount;
            if (!Physics2D.pushed.Contains(this)) Physics2D.pushed.Add(this);
        }
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    // The ground is not modelled: a collision tells nothing.
    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly List<Rigidbody2D> pushed = new List<Rigidbody2D>();

        // The live, active colliders whose distance from origin to their position is at most their radius.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if ((origin - (Vector2)c.transform.position).magnitude <= c.radius) hits.Add(new RaycastHit2D { collider = c });
            return hits.ToArray();
        }

        // Bodies pushed before this frame land: OnCollisionEnter2D once on each behaviour of their object.
        internal static void Step()
        {
            foreach (Rigidbody2D body in pushed.ToArray())
            {
                if (body.pushFrame >= Engine.frameCount) continue;
                pushed.Remove(body);
                if (body.destroyed || !body.gameObject.IsLive || !body.gameObject.activeInHierarchy) continue;
                var collision = new Collision2D();
                foreach (Component c in body.gameObject.components.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, Engine.HooksOf(m).Collision, collision);
            }
        }
    }
}
