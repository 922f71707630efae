// Stand-in for Unity's physics (not Unity's code): Raycast as an x/y box test, and a plain 2D step (gravity, landing, enter messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        // Hits the box (position + center, +/- size/2 in x and y) that holds the ray's x and y; the smallest z wins, then the last made.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // ray.direction and maxDistance are ignored and only a BoxCollider can be hit, unlike
            // Unity, which casts along the direction up to maxDistance against every enabled 3D
            // collider.
            hitInfo = new RaycastHit();
            float bestZ = 0;
            foreach (GameObject go in StandInLoop.all)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box) || box.dead || !box.enabled) continue;
                    Vector3 p = go.transform.position + box.center;
                    if (Math.Abs(ray.origin.x - p.x) > box.size.x / 2 || Math.Abs(ray.origin.y - p.y) > box.size.y / 2) continue;
                    if (hitInfo.collider != null && p.z > bestZ) continue;
                    hitInfo.collider = box;
                    bestZ = p.z;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider, otherCollider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics2D
    {
        static HashSet<long> touching = new HashSet<long>(), overlapping = new HashSet<long>();
        const float Eps = 1e-3f;

        internal static void Reset() { touching.Clear(); overlapping.Clear(); }

        static Vector2 Center(BoxCollider2D b, Vector3 position) { return new Vector2(position.x + b.offset.x, position.y + b.offset.y); }

        static bool Overlap(BoxCollider2D a, Vector2 ca, BoxCollider2D b, Vector2 cb, float slack)
        {
            return Math.Abs(ca.x - cb.x) < (a.size.x + b.size.x) / 2 + slack && Math.Abs(ca.y - cb.y) < (a.size.y + b.size.y) / 2 + slack;
        }

        static bool IsDynamic(GameObject go)
        {
            Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
            return rb != null && rb.bodyType == RigidbodyType2D.Dynamic;
        }

        internal static void Step(float dt)
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject go in StandInLoop.all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider2D b && !b.dead && b.enabledFlag) boxes.Add(b);

            // Bodies move by their velocity; a dynamic one falls and stops on top of (or under) a solid box it would enter.
            foreach (GameObject go in StandInLoop.all.ToArray())
            {
                Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
                if (rb == null || !go.activeInHierarchy || rb.bodyType == RigidbodyType2D.Static) continue;
                // Gravity here is a fixed 9.81 downward times gravityScale, and each body moves
                // once per Step by the frame's dt, where Unity takes Physics2D.gravity and steps
                // on its fixed timestep.
                if (rb.bodyType == RigidbodyType2D.Dynamic) rb.velocity.y -= 9.81f * rb.gravityScale * dt;
                Vector3 from = go.transform.position;
                Vector3 to = from + (Vector3)(rb.velocity * dt);
                if (rb.bodyType == RigidbodyType2D.Dynamic)
                    foreach (BoxCollider2D mine in boxes)
                    {
                        if (mine.gameObject != go || mine.isTrigger) continue;
                        foreach (BoxCollider2D other in boxes)
                        {
                            if (other.gameObject == go || other.isTrigger) continue;
                            Vector2 co = Center(other, other.transform.position);
                            if (!Overlap(mine, Center(mine, to), other, co, 0) || Overlap(mine, Center(mine, from), other, co, -Eps)) continue;
                            float half = (mine.size.y + other.size.y) / 2;
                            if (Center(mine, from).y >= co.y + half - Eps) to.y = co.y + half - mine.offset.y;
                            else if (Center(mine, from).y <= co.y - half + Eps) to.y = co.y - half - mine.offset.y;
                            else to.x = from.x;
                            // A blocked move zeroes both velocity axes, where a Unity body landing
                            // on a surface can keep its sideways velocity.
                            rb.velocity = Vector2.zero;
                        }
                    }
                go.transform.position = to;
            }

            // Enter messages, once per contact: solid boxes that touch (one of them on a dynamic body), and overlaps with a trigger.
            HashSet<long> nowTouching = new HashSet<long>(), nowOverlapping = new HashSet<long>();
            List<BoxCollider2D[]> collisions = new List<BoxCollider2D[]>(), triggers = new List<BoxCollider2D[]>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject) continue;
                    long key = ((long)a.id << 32) | (uint)b.id;
                    Vector2 ca = Center(a, a.transform.position), cb = Center(b, b.transform.position);
                    // Trigger messages here need no Rigidbody2D on either object, unlike Unity,
                    // which needs one on the pair. Only Enter messages are sent, never the Stay or
                    // Exit ones Unity sends.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!Overlap(a, ca, b, cb, 0)) continue;
                        nowOverlapping.Add(key);
                        if (!overlapping.Contains(key)) triggers.Add(new[] { a, b });
                    }
                    else if ((IsDynamic(a.gameObject) || IsDynamic(b.gameObject)) && Overlap(a, ca, b, cb, Eps))
                    {
                        nowTouching.Add(key);
                        if (!touching.Contains(key)) collisions.Add(new[] { a, b });
                    }
                }
            touching = nowTouching;
            overlapping = nowOverlapping;
            foreach (BoxCollider2D[] pair in triggers)
            {
                StandInLoop.SendToAll(pair[0].gameObject, "OnTriggerEnter2D", pair[1]);
                StandInLoop.SendToAll(pair[1].gameObject, "OnTriggerEnter2D", pair[0]);
            }
            foreach (BoxCollider2D[] pair in collisions)
            {
                StandInLoop.SendToAll(pair[0].gameObject, "OnCollisionEnter2D", new Collision2D { collider = pair[1], otherCollider = pair[0] });
                StandInLoop.SendToAll(pair[1].gameObject, "OnCollisionEnter2D", new Collision2D { collider = pair[0], otherCollider = pair[1] });
            }
        }
    }
}
