using UnityEngine;

/// <summary>
/// One shot: where it starts, where it goes and how many shots it is into the burst
/// </summary>
public struct ShotInfo
{
    public Vector3 Origin;
    public Vector3 Direction;
    public int Index;
}
