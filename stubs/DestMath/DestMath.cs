// Stand-in for Dest.Math (a geometry library; not rebuilt): the segment and polygon types the project keeps, and the
// point of a segment nearest to a point.
using UnityEngine;

namespace Dest.Math
{
    public struct Segment3
    {
        public Vector3 P0, P1;

        public Segment3(Vector3 p0, Vector3 p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public Vector3 Direction => (P1 - P0).normalized;
        public float Length => (P1 - P0).magnitude;

        public Vector3 Project(Vector3 point) =>
            Length < 1e-6f ? P0 : P0 + Direction * Mathf.Clamp(Vector3.Dot(point - P0, Direction), 0f, Length);
    }

    public struct Polygon2
    {
        public Vector2[] Vertices;
    }

    public struct Polygon3
    {
        public Vector3[] Vertices;
    }
}
