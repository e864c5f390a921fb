// Stand-in for the Unity engine (UnityEngine): colliders as axis-aligned boxes, rays, contacts,
// bodies that fall and move by their velocity, and a navigation agent that walks straight. There
// is no physics engine here; Engine runs these each frame.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal virtual Vector3 Size { get { return Vector3.one; } }

        internal bool Usable { get { return IsAlive && enabled && gameObject.activeInHierarchy; } }

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(Center, s);
            Vector3 h = Vector3.Scale(Size, s) / 2f;
            h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
            min = c - h;
            max = c + h;
        }

        internal bool Overlaps(Collider other)
        {
            Bounds(out Vector3 a0, out Vector3 a1);
            other.Bounds(out Vector3 b0, out Vector3 b1);
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        /// <summary>Distance along the ray to the box, or -1; a ray that starts inside meets nothing.</summary>
        internal float Intersect(Vector3 origin, Vector3 dir)
        {
            Bounds(out Vector3 min, out Vector3 max);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmax >= tmin && tmin >= 0 ? tmin : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Center { get { return center; } }
        internal override Vector3 Size { get { return size; } }
    }

    public class CharacterController : Collider
    {
        internal override Vector3 Size { get { return new Vector3(1, 2, 1); } }

        /// <summary>Moves the object, then reports each solid collider that it now touches.</summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            foreach (Collider other in Engine.Colliders())
            {
                if (other == this || other.isTrigger || other.gameObject == gameObject || !Usable || !Overlaps(other)) continue;
                gameObject.Deliver("OnControllerColliderHit", new ControllerColliderHit { collider = other });
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        internal Vector3 angularVelocity;

        /// <summary>
        /// The force times 0.02 goes straight into velocity, as one default 0.02 s step at mass 1
        /// would, ignoring any mass. Unity gathers forces and applies them, divided by mass, at the
        /// next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * 0.02f; }

        public void AddTorque(Vector3 torque) { angularVelocity += torque * 0.02f; }

        internal void Move(float dt)
        {
            if (isKinematic || dt <= 0) return;
            velocity += new Vector3(0, -9.81f, 0) * dt;
            transform.position += velocity * dt;
            transform.Rotate(angularVelocity * dt);
        }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.Colliders())
            {
                float t = c.Intersect(origin, dir);
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, distance = t, point = origin + dir * t };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Walks its object straight toward the destination, until within stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        internal void Move(float dt)
        {
            if (!enabled || destination == null) return;
            Vector3 goal = destination.Value;
            float left = Vector3.Distance(transform.position, goal) - stoppingDistance;
            // A margin past the remainder, so rounding cannot leave it a hair outside; MoveTowards stops at the goal.
            if (left > 0) transform.position = Vector3.MoveTowards(transform.position, goal, Math.Min(left + 1e-4f, speed * dt));
        }
    }
}
