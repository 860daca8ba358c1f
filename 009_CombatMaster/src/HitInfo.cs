using UnityEngine;

/// <summary>
/// Where a shot hit: the point, the direction it came from and its distance from the shooter
/// </summary>
public struct HitInfo
{
    public Vector3 Point;
    public Vector3 Direction;
    public float Distance;
}
