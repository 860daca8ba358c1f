/*
 * Extends SpawnPoint with one extra public float field, MinDistance.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public class ComingSoonSpawnPoint : SpawnPoint
    {
        public float MinDistance;
    }
}
