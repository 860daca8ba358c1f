using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Where and facing where a player spawns
    /// </summary>
    public readonly struct SpawnLocation
    {
        public readonly Vector3 Position;
        public readonly Quaternion Rotation;

        public SpawnLocation(Vector3 position, Quaternion rotation) => (Position, Rotation) = (position, rotation);
    }
}
