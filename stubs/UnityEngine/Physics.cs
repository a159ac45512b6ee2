// A stand-in for Unity's engine: physics with axis-aligned boxes, only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float drag;

        /// <summary>
        /// Mass is ignored here, as if every body weighed 1. Unity divides the force by the body's
        /// mass in both modes.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
        }
    }

    public struct Bounds
    {
        public Vector3 center, extents;

        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    /// <summary>
    /// Every collider acts here as the axis-aligned box of its bounds, ignoring rotation, so
    /// spheres and capsules collide as boxes. Unity tests the real shapes as rotated and scaled.
    /// </summary>
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        protected abstract Vector3 Extents { get; }

        public Bounds bounds => new Bounds { center = transform.position + center, extents = Extents };
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        protected override Vector3 Extents => size / 2;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        protected override Vector3 Extents => new Vector3(radius, radius, radius);
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        protected override Vector3 Extents => new Vector3(radius, height / 2, radius);
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public Rigidbody rigidbody;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.Active().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody body in Engine.Active().Select(o => o.GetComponent<Rigidbody>()))
            {
                if (body != null && !body.isKinematic)
                {
                    body.velocity = (body.velocity + gravity * dt) * Mathf.Clamp01(1 - body.drag * dt);
                    body.transform.position += body.velocity * dt;
                }
            }
            var touching = new HashSet<(Collider, Collider)>();
            List<Collider> colliders = Colliders();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Touch(colliders[i], colliders[j], touching);
                }
            }
            contacts = touching;
        }

        /// <summary>
        /// Only OnTriggerEnter, OnTriggerStay and OnCollisionEnter are ever sent here. Unity also
        /// sends OnCollisionStay and the Exit messages when contact ends.
        /// </summary>
        static void Touch(Collider a, Collider b, HashSet<(Collider, Collider)> touching)
        {
            Rigidbody bodyA = a.GetComponent<Rigidbody>(), bodyB = b.GetComponent<Rigidbody>();
            Bounds boxA = a.bounds, boxB = b.bounds;
            Vector3 low = new Vector3(), high = new Vector3();
            for (int axis = 0; axis < 3; axis++)
            {
                low[axis] = System.Math.Max(boxA.min[axis], boxB.min[axis]);
                high[axis] = System.Math.Min(boxA.max[axis], boxB.max[axis]);
                if (low[axis] > high[axis])
                {
                    return;
                }
            }
            if (a.gameObject == b.gameObject || (bodyA == null && bodyB == null))
            {
                return;
            }
            touching.Add((a, b));
            bool entered = !contacts.Contains((a, b));
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.Message(entered ? "OnTriggerEnter" : "OnTriggerStay", b);
                b.gameObject.Message(entered ? "OnTriggerEnter" : "OnTriggerStay", a);
                return;
            }
            if (bodyA != null && !bodyA.isKinematic)
            {
                PushOut(bodyA, boxA, boxB, high - low);
            }
            else if (bodyB != null && !bodyB.isKinematic)
            {
                PushOut(bodyB, boxB, boxA, high - low);
            }
            if (entered)
            {
                Vector3 point = (low + high) / 2;
                a.gameObject.Message("OnCollisionEnter", new Collision { collider = b, rigidbody = bodyB, contacts = new[] { new ContactPoint { point = point } } });
                b.gameObject.Message("OnCollisionEnter", new Collision { collider = a, rigidbody = bodyA, contacts = new[] { new ContactPoint { point = point } } });
            }
        }

        static void PushOut(Rigidbody body, Bounds box, Bounds other, Vector3 overlap)
        {
            int axis = overlap.x < overlap.y && overlap.x < overlap.z ? 0 : overlap.y < overlap.z ? 1 : 2;
            float side = box.center[axis] < other.center[axis] ? -1 : 1;
            Vector3 position = body.transform.position;
            position[axis] += side * overlap[axis];
            body.transform.position = position;
            Vector3 velocity = body.velocity;
            if (velocity[axis] * side < 0)
            {
                velocity[axis] = 0;
                body.velocity = velocity;
            }
        }

        /// <summary>
        /// The hit distance here is counted in multiples of the direction's length, so it equals
        /// world units only for a unit direction. Unity normalises the direction first.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider collider in Colliders())
            {
                float near = 0, far = maxDistance;
                Bounds box = collider.bounds;
                for (int axis = 0; axis < 3; axis++)
                {
                    float t1 = (box.min[axis] - origin[axis]) / direction[axis];
                    float t2 = (box.max[axis] - origin[axis]) / direction[axis];
                    bool inside = origin[axis] > box.min[axis] && origin[axis] < box.max[axis];
                    near = System.Math.Max(near, direction[axis] == 0 ? (inside ? 0 : float.PositiveInfinity) : System.Math.Min(t1, t2));
                    far = System.Math.Min(far, direction[axis] == 0 ? far : System.Math.Max(t1, t2));
                }
                if (near > 0 && near <= far && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
