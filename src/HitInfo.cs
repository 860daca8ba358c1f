/*
 * Hit point, direction and distance, filled in by RaycastManager and passed to TakeDamage.
 */
using UnityEngine;

public struct HitInfo
{
    public Vector3 Point;
    public Vector3 Direction;
    public float Distance;
}
