// Stand-in for the engine's 2D physics: bodies moved by velocity and gravity, colliders as point tests, no contacts.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        [SerializeField] private RigidbodyType2D _bodyType = RigidbodyType2D.Dynamic;
        [SerializeField] private float _gravityScale = 1;
        private Vector2 _velocity;
        private bool moving;
        private Vector2 moveTarget;

        public RigidbodyType2D bodyType { get => _bodyType; set => _bodyType = value; }
        public bool isKinematic
        {
            get => _bodyType == RigidbodyType2D.Kinematic;
            set => _bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }
        public float gravityScale { get => _gravityScale; set => _gravityScale = value; }
        public Vector2 velocity { get => _velocity; set => _velocity = value; }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>Moves the body to the position at the next physics step.</summary>
        public void MovePosition(Vector2 position)
        {
            moving = true;
            moveTarget = position;
        }

        internal void Step(float dt)
        {
            if (_bodyType == RigidbodyType2D.Static)
                return;
            if (moving)
            {
                moving = false;
                position = moveTarget;
            }
            if (_bodyType == RigidbodyType2D.Dynamic)
                _velocity += Physics2D.gravity * _gravityScale * dt;
            position += _velocity * dt;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>
        /// The scripts cast a camera ray along z, so the 2D direction is zero and the cast is a point test:
        /// the first enabled collider in the scene that contains the origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
            {
                if (c.enabled && c.OverlapPoint(origin))
                    return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }

        /// <summary>One fixed step of every active body in the scene; the core calls it while time runs.</summary>
        internal static void Simulate(float dt)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                body.Step(dt);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        public bool OverlapPoint(Vector2 point) => Contains(point);

        internal abstract bool Contains(Vector2 world);

        /// <summary>The world point in the collider's own space, relative to its offset.</summary>
        protected Vector2 ToLocal(Vector2 world)
        {
            Vector2 p = transform.InverseTransformPoint(world);
            return p - offset;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override bool Contains(Vector2 world)
        {
            var p = ToLocal(world);
            return Mathf.Abs(p.x) <= size.x / 2 && Mathf.Abs(p.y) <= size.y / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        /// <summary>Stays a circle under uneven scale: the radius grows by the larger scale axis.</summary>
        internal override bool Contains(Vector2 world)
        {
            var s = transform.lossyScale;
            Vector2 centre = transform.TransformPoint(offset);
            return Vector2.Distance(world, centre) <= radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal override bool Contains(Vector2 world)
        {
            var p = ToLocal(world);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }
    }
}
