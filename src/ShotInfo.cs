/*
 * Origin, direction and index of a shot; RaycastManager casts its ray along the origin and
 * direction.
 */
using UnityEngine;

public struct ShotInfo
{
    public Vector3 Origin;
    public Vector3 Direction;
    public int Index;
}
