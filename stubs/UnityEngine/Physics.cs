// Stand-in for Unity's physics: no physics engine (bodies keep the velocity set, nothing moves or
// collides by itself). Raycast and OverlapSphere compute for real over the enabled colliders of the
// scene, each taken as its world-space box (a BoxCollider's center and size through its transform).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public void Encapsulate(Vector3 p)
        {
            Vector3 lo = Vector3.Min(min, p), hi = Vector3.Max(max, p);
            center = (lo + hi) * 0.5f; extents = (hi - lo) * 0.5f;
        }
    }

    /// <summary>Layers by name: Unity's built-in ones, then the project's own (from TagManager in the
    /// editor, absent here), numbered from 8 in the order they are first asked for.</summary>
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", null, null, null };
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName)
        {
            if (layerName != "" && !names.Contains(layerName) && names.Count < 32) names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Bounds WorldBounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds WorldBounds
        {
            get
            {
                var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
                return b;
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; }
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool freezeRotation { get; set; }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider> Colliders(int layerMask) =>
            Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders(layerMask))
            {
                Bounds b = c.WorldBounds;
                float enter = 0f, exit = float.PositiveInfinity;
                int axis = -1;
                for (int i = 0; i < 3; i++)
                {
                    float o = origin[i], v = d[i], lo = b.min[i], hi = b.max[i];
                    if (Mathf.Abs(v) < 1e-9f) { if (o < lo || o > hi) { exit = -1f; break; } continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > enter) { enter = t1; axis = i; }
                    exit = Mathf.Min(exit, t2);
                }
                // A ray that starts inside a collider does not hit it, as in Unity.
                if (axis < 0 || enter > exit || enter > best) continue;
                best = enter;
                Vector3 n = Vector3.zero;
                n[axis] = -Mathf.Sign(d[axis]);
                hitInfo = new RaycastHit { collider = c, point = origin + d * enter, normal = n };
            }
            return hitInfo.collider != null;
        }

        /// <summary>The colliders whose box comes within radius of the position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0) =>
            Colliders(layerMask).Where(c =>
            {
                Bounds b = c.WorldBounds;
                return (Vector3.Max(b.min, Vector3.Min(position, b.max)) - position).sqrMagnitude <= radius * radius;
            }).ToArray();

        /// <summary>No physics engine, so no collisions to ignore.</summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
    }
}
