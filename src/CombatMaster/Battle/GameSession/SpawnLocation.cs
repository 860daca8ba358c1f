/*
 * Immutable pair of a world position and rotation, set once by the constructor and only read after
 * that.
 */
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public readonly struct SpawnLocation
    {
        public readonly Vector3 Position;
        public readonly Quaternion Rotation;

        public SpawnLocation(Vector3 position, Quaternion rotation)
        {
            Position = position;
            Rotation = rotation;
        }
    }
}
