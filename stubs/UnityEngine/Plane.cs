// Stand-in for UnityEngine.Plane (Unity's engine, not rebuilt): a plane by its normal and a point on it, computed
// for real.
namespace UnityEngine
{
    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; }
        public float distance { get; }

        public float GetDistanceToPoint(Vector3 point) => Vector3.Dot(normal, point) + distance;
    }
}
