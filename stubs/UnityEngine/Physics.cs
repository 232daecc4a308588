// Stand-in for Unity's physics, plain: box colliders as axis-aligned boxes, rays, sphere overlap,
// a rigidbody that can be pushed, and trigger and collision contacts (sent by EngineHost each frame).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        /// <summary>
        /// Looks only on the collider's own object; Unity also finds a rigidbody on a parent.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        internal bool live { get { return this && enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// Any collider but BoxCollider is a single point at its object's position here, with no
        /// size, unlike Unity's shaped colliders.
        /// </summary>
        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The box is turned with its object, then taken as the axis-aligned box around it.
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.rotation;
            Vector3 c = transform.position + r * center;
            Vector3 ax = r * new Vector3(size.x / 2, 0, 0), ay = r * new Vector3(0, size.y / 2, 0), az = r * new Vector3(0, 0, size.z / 2);
            var h = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            min = c - h;
            max = c + h;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;

        // A plain push away from the centre, weaker with distance, lifted by upwardsModifier.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float d = Vector3.Distance(transform.position, explosionPosition);
            if (isKinematic || d > explosionRadius) return;
            Vector3 dir = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            velocity = velocity + dir * (explosionForce * (1 - d / explosionRadius) / mass);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Live()
        {
            return EngineHost.objects.ToArray().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.live);
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        // The nearest collider the ray enters within the distance; one it starts inside is passed.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Live())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                float tmin = 0, tmax = float.MaxValue;
                bool inside = true, miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
                    float d = i == 0 ? direction.x : i == 1 ? direction.y : direction.z;
                    float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
                    float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                    if (o < lo || o > hi) inside = false;
                    if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    if (tmin > tmax) miss = true;
                }
                if (miss || inside || tmin > maxDistance || tmin >= best) continue;
                best = tmin;
                hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + direction * tmin };
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live().Where(c =>
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                var p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(p, position) <= radius;
            }).ToArray();
        }
    }
}
