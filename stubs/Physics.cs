// Stand-in for the Unity engine's 2D physics: bodies move by their velocity, colliders that start to overlap
// get trigger or collision messages, and a moving body bounces off what has no dynamic body.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        public Vector2 position
        {
            get => new Vector2(transform.position.x, transform.position.y);
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position) => this.position = position;
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds =>
            new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) => transform = other.transform;

        public Transform transform { get; }
    }

    internal static class Physics2D
    {
        private const float Step = 0.02f;
        private static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Run()
        {
            var active = Engine.Active();
            foreach (var body in active.OfType<Rigidbody2D>())
            {
                body.position += body.velocity * Step;
            }

            var colliders = active.OfType<Collider2D>().ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.GetComponent<Rigidbody2D>(), bodyB = b.GetComponent<Rigidbody2D>();
                    if (bodyA == null && bodyB == null || IsDynamic(bodyA) && IsDynamic(bodyB) || !a.bounds.Intersects(b.bounds))
                    {
                        continue;
                    }

                    if (touching.Add((a, b)) && !_touching.Contains((a, b)))
                    {
                        Enter(a, bodyA, b, bodyB);
                    }
                }
            }

            _touching = touching;
        }

        private static void Enter(Collider2D a, Rigidbody2D bodyA, Collider2D b, Rigidbody2D bodyB)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTriggerEnter2D", b);
                Send(b, "OnTriggerEnter2D", a);
            }
            else
            {
                Bounce(bodyA, a, b, bodyB);
                Bounce(bodyB, b, a, bodyA);
                Send(a, "OnCollisionEnter2D", new Collision2D(b));
                Send(b, "OnCollisionEnter2D", new Collision2D(a));
            }
        }

        private static bool IsDynamic(Rigidbody2D body) => body != null && !body.isKinematic;

        private static void Send(Collider2D target, string message, object argument) =>
            target.gameObject.Components.ToList().ForEach(c => c.Send(message, argument));

        private static void Bounce(Rigidbody2D body, Collider2D self, Collider2D other, Rigidbody2D otherBody)
        {
            if (body == null || IsDynamic(otherBody))
            {
                return;
            }

            Bounds mine = self.bounds, theirs = other.bounds;
            float overlapX = Math.Min(mine.max.x, theirs.max.x) - Math.Max(mine.min.x, theirs.min.x);
            float overlapY = Math.Min(mine.max.y, theirs.max.y) - Math.Max(mine.min.y, theirs.min.y);
            var velocity = body.velocity;
            if (overlapX < overlapY)
            {
                if (velocity.x * (theirs.center.x - mine.center.x) > 0)
                {
                    velocity.x = -velocity.x;
                }
            }
            else if (velocity.y * (theirs.center.y - mine.center.y) > 0)
            {
                velocity.y = -velocity.y;
            }

            body.velocity = velocity;
        }
    }
}
