// Stand-in for Unity's physics (UnityEngine): Rigidbody with gravity, velocity, AddForce and sleep;
// box colliders; Physics.Raycast against boxes in their own rotated and scaled frame.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        private bool m_Sleeping;

        public void Sleep()
        {
            m_Sleeping = true;
        }

        public void WakeUp()
        {
            m_Sleeping = false;
        }

        public bool IsSleeping()
        {
            return m_Sleeping;
        }

        /// <summary>A force applied for one fixed step: the velocity changes by force x step / mass.</summary>
        public void AddForce(Vector3 force)
        {
            m_Sleeping = false;
            velocity += force * (Time.fixedDeltaTime / mass);
        }

        /// <summary>
        /// Only gravity and velocity move a body here, so it passes straight through colliders,
        /// while Unity's solver stops it at contacts.
        /// </summary>
        internal void Simulate(float step)
        {
            if (isKinematic || m_Sleeping) return;
            if (useGravity) velocity += Physics.gravity * step;
            transform.position += velocity * step;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Component
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        /// <summary>
        /// This is always the collider's transform here, while Unity gives the transform of the
        /// attached Rigidbody when there is one.
        /// </summary>
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Simulate(float step)
        {
            foreach (Rigidbody body in Engine.s_Bodies.ToArray())
            {
                if (!body.m_Destroyed && !body.m_PendingDestroy && body.gameObject.activeInHierarchy)
                {
                    body.Simulate(step);
                }
            }
        }

        /// <summary>
        /// The nearest enabled box on an active object that the ray enters within maxDistance; a ray
        /// that starts inside a box does not hit that box.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.s_Colliders)
            {
                if (box.m_Destroyed || box.m_PendingDestroy || !box.enabled || !box.gameObject.activeInHierarchy) continue;
                float distance;
                if (Enter(box, ray, maxDistance, out distance) && distance < best)
                {
                    best = distance;
                    hitInfo.collider = box;
                    hitInfo.distance = distance;
                    hitInfo.point = ray.origin + ray.direction * distance;
                }
            }
            return best < float.MaxValue;
        }

        public static bool Raycast(Ray ray, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, maxDistance);
        }

        private static bool Enter(BoxCollider box, Ray ray, float maxDistance, out float distance)
        {
            distance = 0;
            Vector3 o = box.transform.InverseTransformPoint(ray.origin) - box.center;
            Vector3 d = box.transform.InverseTransformVector(ray.direction);
            float[] origin = { o.x, o.y, o.z };
            float[] dir = { d.x, d.y, d.z };
            float[] half = { Mathf.Abs(box.size.x) / 2, Mathf.Abs(box.size.y) / 2, Mathf.Abs(box.size.z) / 2 };
            bool inside = true;
            float tMin = 0;
            float tMax = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(origin[i]) > half[i]) inside = false;
                if (Mathf.Abs(dir[i]) < 1e-9f)
                {
                    if (Mathf.Abs(origin[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - origin[i]) / dir[i];
                float t2 = (half[i] - origin[i]) / dir[i];
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                tMin = Mathf.Max(tMin, t1);
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            if (inside) return false;
            distance = tMin;
            return true;
        }
    }
}
