// Stand-in for the Unity engine, not Unity's own code: plain 2D physics without rotation (bodies,
// circle and box colliders, collisions, triggers and their callbacks, raycasts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;
        public float gravityScale = 1;
        public bool isKinematic;
        internal Vector2 force;

        /// <summary>Applied at the next physics step as a change of velocity of force / mass * 0.02.</summary>
        public void AddForce(Vector2 force) { this.force = this.force + force; }

        internal bool moves { get { return !isKinematic; } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Rigidbody2D body { get { return gameObject.rigidbody2D; } }
        internal Vector2 center { get { return transform.position; } }
        internal virtual float circleRadius { get { return -1; } }
        internal virtual Vector2 half { get { return Vector2.zero; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float circleRadius { get { return radius; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half { get { return size * 0.5f; } }
    }

    /// <summary>Treated as an axis-aligned box of the given size.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half { get { return size * 0.5f; } }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Spots Layer", "Walls Layer" };

        public static int GetMask(params string[] layers)
        {
            int mask = 0;
            foreach (string layer in layers)
            {
                int i = Array.IndexOf(names, layer);
                if (i >= 0) mask |= 1 << i;
            }
            return mask;
        }
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear()
        {
            touching.Clear();
            overlapping.Clear();
        }

        static List<Collider2D> Colliders()
        {
            return Engine.objects.SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled && !c.gone).ToList();
        }

        /// <summary>One step: forces, gravity, drag and motion, then collisions and triggers with their callbacks.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D b in Engine.objects.ToArray().SelectMany(go => go.GetComponents<Rigidbody2D>()))
            {
                b.velocity = b.velocity + b.force * (dt / b.mass);
                b.force = Vector2.zero;
                // In this stub a kinematic body never moves, yet forces still change its velocity.
                // Unity does the opposite: a kinematic Rigidbody2D ignores forces and gravity but
                // still moves at its set velocity.
                if (!b.moves) continue;
                b.velocity = (b.velocity + gravity * (b.gravityScale * dt)) * (1f / (1f + dt * b.drag));
                b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
            }

            List<Collider2D> all = Colliders();
            var nowTouching = new HashSet<(Collider2D, Collider2D)>();
            var nowOverlapping = new HashSet<(Collider2D, Collider2D)>();
            var events = new List<(string, Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], c = all[j];
                    if (a.gameObject == c.gameObject) continue;
                    Rigidbody2D ba = a.body, bc = c.body;
                    var pair = a.id < c.id ? (a, c) : (c, a);
                    if (a.isTrigger || c.isTrigger)
                    {
                        if (ba == null && bc == null) continue;
                        if (!Overlap(a, c, out Vector2 n, out float depth)) continue;
                        nowOverlapping.Add(pair);
                        if (!overlapping.Contains(pair)) events.Add(("OnTriggerEnter2D", a, c));
                        continue;
                    }
                    bool ma = ba != null && ba.moves, mc = bc != null && bc.moves;
                    if (!ma && !mc) continue;
                    if (!Overlap(a, c, out Vector2 normal, out float d)) continue;
                    Resolve(ma ? ba : null, mc ? bc : null, normal, d);
                    nowTouching.Add(pair);
                    // This stub raises only OnCollisionEnter2D for collisions, and only Enter and
                    // Exit for triggers. Unity also sends OnCollisionExit2D and the Stay
                    // callbacks.
                    if (!touching.Contains(pair)) events.Add(("OnCollisionEnter2D", a, c));
                }
            }
            foreach (var pair in overlapping)
                if (!nowOverlapping.Contains(pair) && !pair.Item1.gone && !pair.Item2.gone && pair.Item1.enabled && pair.Item2.enabled)
                    events.Add(("OnTriggerExit2D", pair.Item1, pair.Item2));
            touching = nowTouching;
            overlapping = nowOverlapping;

            foreach (var (method, a, c) in events)
            {
                if (method == "OnCollisionEnter2D")
                {
                    Engine.Send(a.gameObject, method, new Collision2D { gameObject = c.gameObject });
                    Engine.Send(c.gameObject, method, new Collision2D { gameObject = a.gameObject });
                }
                else
                {
                    Engine.Send(a.gameObject, method, c);
                    Engine.Send(c.gameObject, method, a);
                }
            }
        }

        // Pushes the moving body (or both, half each) out along the normal, which points from a to b,
        // and reflects the velocity; two moving bodies swap their normal components.
        static void Resolve(Rigidbody2D a, Rigidbody2D b, Vector2 n, float depth)
        {
            // In this stub, a body that hits a still collider rebounds with its full normal speed,
            // and two moving bodies swap normal speeds whatever their masses. Unity's default
            // material has zero bounciness, and its collision response weighs mass.
            if (a != null && b != null)
            {
                a.transform.position = a.transform.position - (Vector3)(n * (depth / 2));
                b.transform.position = b.transform.position + (Vector3)(n * (depth / 2));
                float va = Vector2.Dot(a.velocity, n), vb = Vector2.Dot(b.velocity, n);
                if (va > vb)
                {
                    a.velocity = a.velocity + n * (vb - va);
                    b.velocity = b.velocity + n * (va - vb);
                }
            }
            else if (a != null)
            {
                a.transform.position = a.transform.position - (Vector3)(n * depth);
                float v = Vector2.Dot(a.velocity, n);
                if (v > 0) a.velocity = a.velocity - n * (2 * v);
            }
            else
            {
                b.transform.position = b.transform.position + (Vector3)(n * depth);
                float v = Vector2.Dot(b.velocity, n);
                if (v < 0) b.velocity = b.velocity - n * (2 * v);
            }
        }

        // Whether two colliders overlap; the normal points from a to b, depth is how far they do.
        static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
        {
            if (a.circleRadius < 0 && b.circleRadius >= 0)
            {
                bool hit = Overlap(b, a, out normal, out depth);
                normal = -normal;
                return hit;
            }
            Vector2 d = b.center - a.center;
            if (a.circleRadius >= 0 && b.circleRadius >= 0)
            {
                float dist = d.magnitude;
                normal = dist > 0 ? d * (1 / dist) : new Vector2(0, 1);
                depth = a.circleRadius + b.circleRadius - dist;
                return depth > 0;
            }
            if (a.circleRadius >= 0)
            {
                // a circle against the box b
                Vector2 h = b.half, p = a.center - b.center;
                Vector2 nearest = new Vector2(Math.Clamp(p.x, -h.x, h.x), Math.Clamp(p.y, -h.y, h.y));
                Vector2 off = p - nearest;
                float dist = off.magnitude;
                if (dist > 0)
                {
                    normal = off * (-1 / dist);
                    depth = a.circleRadius - dist;
                    return depth > 0;
                }
                return Boxes(-p, new Vector2(a.circleRadius, a.circleRadius), h, out normal, out depth);
            }
            return Boxes(d, a.half, b.half, out normal, out depth);
        }

        static bool Boxes(Vector2 d, Vector2 ha, Vector2 hb, out Vector2 normal, out float depth)
        {
            float px = ha.x + hb.x - Math.Abs(d.x), py = ha.y + hb.y - Math.Abs(d.y);
            if (px < py) { normal = new Vector2(d.x < 0 ? -1 : 1, 0); depth = px; }
            else { normal = new Vector2(0, d.y < 0 ? -1 : 1); depth = py; }
            return px > 0 && py > 0;
        }

        /// <summary>
        /// A layerMask of -1 here also hits colliders on the Ignore Raycast layer. Unity's default
        /// mask leaves that layer out.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
        {
            RaycastHit2D[] hits = RaycastAll(origin, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : new RaycastHit2D();
        }

        /// <summary>Every collider on the segment, nearest first, ties by z; a zero direction finds the colliders that hold the origin.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
        {
            Vector2 dir = direction.normalized;
            if (dir == Vector2.zero) distance = 0;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.circleRadius >= 0 ? Circle(origin - c.center, dir, c.circleRadius) : Box(origin - c.center, dir, c.half);
                if (t <= distance) hits.Add(new RaycastHit2D { collider = c, point = origin + dir * t, distance = t });
            }
            return hits.OrderBy(h => h.distance).ThenBy(h => h.collider.transform.position.z).ToArray();
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = -1)
        {
            return Raycast(start, end - start, (end - start).magnitude, layerMask);
        }

        // Where a ray from o (relative to the circle's centre) along unit d meets the circle; 0 inside, infinity if never.
        static float Circle(Vector2 o, Vector2 d, float r)
        {
            float c = Vector2.Dot(o, o) - r * r;
            if (c <= 0) return 0;
            float b = Vector2.Dot(o, d), disc = b * b - c;
            if (b >= 0 || disc < 0) return float.PositiveInfinity;
            return -b - (float)Math.Sqrt(disc);
        }

        // The same for a box of half size h (slab test).
        static float Box(Vector2 o, Vector2 d, Vector2 h)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] po = { o.x, o.y }, pd = { d.x, d.y }, ph = { h.x, h.y };
            for (int i = 0; i < 2; i++)
            {
                if (pd[i] == 0)
                {
                    if (Math.Abs(po[i]) > ph[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-ph[i] - po[i]) / pd[i], t2 = (ph[i] - po[i]) / pd[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }
}
