// Stand-in for the game engine (the engine is not here): 2D colliders, whose box is the object's
// sprite bounds. Engine.Frame runs the trigger pass.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal bool Overlaps(Collider2D other)
        {
            Bounds a = box, b = other.box;
            return Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;
        }

        Bounds box => GetComponent<SpriteRenderer>()?.bounds ?? new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
    }
}
