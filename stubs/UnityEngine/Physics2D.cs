// Stand-in for the Unity engine's 2D physics: gravity moves awake dynamic bodies, overlapping
// circle and box colliders send OnTriggerEnter2D or OnCollisionEnter2D once until they part, and a
// dynamic body bounces off a collider that has no body. Bodies do not push bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics with one fixed step that applies gravity to dynamic bodies and
    /// then tests every pair of enabled colliders on active objects, skipping pairs where neither
    /// has a body. Only Dynamic bodies move here: a Kinematic body keeps its velocity but stays
    /// put, unlike Unity, which moves it by that velocity. A body sleeps only when Sleep is called,
    /// whereas Unity also puts bodies to sleep by itself. Contacts send only the Enter messages;
    /// OnTriggerExit2D, OnCollisionExit2D and the Stay messages are never sent.
    /// </summary>
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2,
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public float angularVelocity;
        public float gravityScale = 1f;
        private Vector2 currentVelocity;
        private bool sleeping;

        // Setting the velocity wakes the body.
        public Vector2 velocity
        {
            get { return currentVelocity; }
            set
            {
                currentVelocity = value;
                sleeping = false;
            }
        }

        public void Sleep()
        {
            sleeping = true;
            currentVelocity = Vector2.zero;
            angularVelocity = 0;
        }

        public void WakeUp()
        {
            sleeping = false;
        }

        public bool IsSleeping()
        {
            return sleeping;
        }

        public void AddTorque(float torque)
        {
            // The torque is added straight to the angular velocity, unlike Unity, which divides it
            // by the body's inertia.
            angularVelocity += torque;
            sleeping = false;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Rigidbody2D body
        {
            get { return GetComponent<Rigidbody2D>(); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get { return radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y)); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Vector2 HalfSize
        {
            get { return new Vector2(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2); }
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; private set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    internal static class Physics2D
    {
        private const float Gravity = -9.81f;
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            touching.Clear();
        }

        internal static void Simulate(float dt)
        {
            List<GameObject> live = Engine.objects.Where(go => go.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.Select(go => go.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                if (body.bodyType == RigidbodyType2D.Dynamic && !body.IsSleeping())
                {
                    Vector2 v = body.velocity;
                    v.y += Gravity * body.gravityScale * dt;
                    body.velocity = v;
                    body.transform.position += (Vector3)(v * dt);
                    Vector3 e = body.transform.localEulerAngles;
                    e.z += body.angularVelocity * dt;
                    body.transform.localEulerAngles = e;
                }
            }

            List<Collider2D> colliders = live.SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            List<(Collider2D a, Collider2D b, Vector2 normal, float depth)> started = new List<(Collider2D, Collider2D, Vector2, float)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.body == null && b.body == null)
                    {
                        continue;
                    }
                    Vector2 normal;
                    float depth;
                    if (Overlap(a, b, out normal, out depth))
                    {
                        if (touching.Add((a, b)))
                        {
                            started.Add((a, b, normal, depth));
                        }
                    }
                    else
                    {
                        touching.Remove((a, b));
                    }
                }
            }

            foreach (var contact in started)
            {
                Collider2D a = contact.a, b = contact.b;
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                    continue;
                }
                if (b.body == null)
                {
                    Bounce(a.body, contact.normal, contact.depth);
                }
                else if (a.body == null)
                {
                    Bounce(b.body, -contact.normal, contact.depth);
                }
                Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
            }
        }

        // Mirrors the velocity on the contact normal when the body moves into the surface and moves
        // it out of the overlap, as far past the surface as it had gone in.
        private static void Bounce(Rigidbody2D body, Vector2 normal, float depth)
        {
            if (body.bodyType != RigidbodyType2D.Dynamic)
            {
                return;
            }
            Vector2 v = body.velocity;
            float into = v.x * normal.x + v.y * normal.y;
            if (into < 0)
            {
                body.velocity = v - normal * (2 * into);
                depth *= 2;
            }
            body.transform.position += (Vector3)(normal * depth);
        }

        // Overlap of two colliders; the normal points from b toward a.
        private static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
        {
            Vector2 pa = a.transform.position, pb = b.transform.position;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Vector2 d = pa - pb;
                float dist = Mathf.Sqrt(d.x * d.x + d.y * d.y);
                depth = ca.WorldRadius + cb.WorldRadius - dist;
                normal = dist > 0 ? d / dist : new Vector2(0, 1);
                return depth > 0;
            }
            if (a is BoxCollider2D && b is CircleCollider2D)
            {
                bool hit = Overlap(b, a, out normal, out depth);
                normal = -normal;
                return hit;
            }
            if (a is CircleCollider2D circle && b is BoxCollider2D box)
            {
                Vector2 half = box.HalfSize;
                Vector2 local = pa - pb;
                Vector2 closest = new Vector2(Math.Clamp(local.x, -half.x, half.x), Math.Clamp(local.y, -half.y, half.y));
                float r = circle.WorldRadius;
                if (closest == local)
                {
                    // The centre is inside the box: leave by the nearest side.
                    float dx = half.x - Math.Abs(local.x), dy = half.y - Math.Abs(local.y);
                    normal = dx < dy ? new Vector2(Math.Sign(local.x) >= 0 ? 1 : -1, 0) : new Vector2(0, Math.Sign(local.y) >= 0 ? 1 : -1);
                    depth = Math.Min(dx, dy) + r;
                    return true;
                }
                Vector2 d = local - closest;
                float dist = Mathf.Sqrt(d.x * d.x + d.y * d.y);
                normal = d / dist;
                depth = r - dist;
                return depth > 0;
            }
            BoxCollider2D ba = (BoxCollider2D)a, bb = (BoxCollider2D)b;
            Vector2 ha = ba.HalfSize, hb = bb.HalfSize, delta = pa - pb;
            float ox = ha.x + hb.x - Math.Abs(delta.x), oy = ha.y + hb.y - Math.Abs(delta.y);
            normal = ox < oy ? new Vector2(delta.x >= 0 ? 1 : -1, 0) : new Vector2(0, delta.y >= 0 ? 1 : -1);
            depth = Math.Min(ox, oy);
            return ox > 0 && oy > 0;
        }
    }
}
