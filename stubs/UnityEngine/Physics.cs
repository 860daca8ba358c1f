// Stand-in for UnityEngine physics (Unity's physics engine, not rebuilt): colliders are boxes aligned with the world
// axes, a raycast finds the nearest enabled collider whose box the ray crosses, and rigidbodies keep their values
// (a force changes the velocity, nothing moves by itself). A ray that starts inside a collider does not hit it.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
    }

    // Values are fields so that Instantiate copies them, as it does a prefab's.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public Bounds bounds => new(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size));
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity += force / mass;
    }

    public static class Physics
    {
        // The normal of the box's face the point lies on: the axis along which it is farthest out, relative to the box.
        private static Vector3 FaceNormal(Bounds box, Vector3 point)
        {
            var p = point - box.center;
            var x = Mathf.Abs(p.x) / Mathf.Max(box.extents.x, 1e-6f);
            var y = Mathf.Abs(p.y) / Mathf.Max(box.extents.y, 1e-6f);
            var z = Mathf.Abs(p.z) / Mathf.Max(box.extents.z, 1e-6f);
            return x >= y && x >= z ? new Vector3(Mathf.Sign(p.x), 0, 0) : y >= z ? new Vector3(0, Mathf.Sign(p.y), 0) : new Vector3(0, 0, Mathf.Sign(p.z));
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            hitInfo.distance = maxDistance;
            // as in Unity, a ray does not hit the colliders it starts inside
            foreach (var collider in Object.FindObjectsOfType<Collider>())
                if (collider.enabled && !collider.isTrigger && !collider.bounds.Contains(ray.origin) && Cross(collider.bounds, ray, out var distance) && distance <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = ray.GetPoint(distance), normal = FaceNormal(collider.bounds, ray.GetPoint(distance)) };
            return hitInfo.collider != null;
        }

        // Where the ray enters the box (the slab method), if it does.
        private static bool Cross(Bounds box, Ray ray, out float distance)
        {
            float near = 0f, far = Mathf.Infinity;
            for (var axis = 0; axis < 3; axis++)
            {
                float o = ray.origin[axis], d = ray.direction[axis], min = box.min[axis], max = box.max[axis];
                if (Mathf.Abs(d) < 1e-6f)
                {
                    if (o >= min && o <= max) continue;
                    distance = 0f;
                    return false;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near > 0f && near <= far; // as Unity: a ray that starts inside a collider does not hit it
        }
    }
}
