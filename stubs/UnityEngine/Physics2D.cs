// A plain stand-in for the Unity engine: 2D bodies and box colliders, moved and touched once a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float drag;
        public bool isKinematic;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }

        public void MovePosition(Vector2 position) => transform.position = position;

        internal void Step(float seconds)
        {
            velocity.y -= 9.81f * gravityScale * seconds;
            velocity *= 1f / (1f + drag * seconds);
            Move(new Vector2(velocity.x * seconds, 0f));
            Move(new Vector2(0f, velocity.y * seconds));
        }

        void Move(Vector2 step)
        {
            transform.position = (Vector2)transform.position + step;
            Collider2D own = GetComponent<Collider2D>();
            if (own == null || own.isTrigger)
                return;
            Collider2D wall = Engine.Active<Collider2D>().FirstOrDefault(c => !c.isTrigger && c != own && own.Touches(c, -1e-4f));
            if (wall == null || step.x == 0f && step.y == 0f)
                return;
            Vector3 position = transform.position, other = wall.transform.position;
            if (step.x != 0f)
            {
                position.x = other.x - Math.Sign(step.x) * (own.size.x + wall.size.x) / 2f;
                velocity.x = 0f;
            }
            else
            {
                position.y = other.y - Math.Sign(step.y) * (own.size.y + wall.size.y) / 2f;
                velocity.y = 0f;
            }
            transform.position = position;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        internal bool Touches(Collider2D other, float margin)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f + margin && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f + margin;
        }

        internal float Distance(Vector2 point)
        {
            Vector3 centre = transform.position;
            float dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2f, 0f), dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2f, 0f);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName))
                layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Engine.Active<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(point) <= radius);
        }

        internal static void Simulate()
        {
            Engine.Active<Rigidbody2D>().Where(b => !b.isKinematic).ToList().ForEach(b => b.Step(Time.deltaTime));
            List<Collider2D> colliders = Engine.Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (HasBody(colliders[i]) || HasBody(colliders[j]))
                        if (colliders[i].Touches(colliders[j], 1e-3f))
                            now.Add((colliders[i], colliders[j]));
            foreach (var pair in now.Except(touching).ToList())
                Send(pair.Item1, pair.Item2, true);
            foreach (var pair in touching.Except(now).Where(p => p.Item1 && p.Item2).ToList())
                Send(pair.Item1, pair.Item2, false);
            touching = now;
        }

        static bool HasBody(Collider2D collider) => collider.GetComponent<Rigidbody2D>() != null;

        static void Send(Collider2D a, Collider2D b, bool enter)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
                b.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", a);
            }
            else if (enter)
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b.gameObject));
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a.gameObject));
            }
        }
    }
}
