/*
 * Unity component that holds a map's level-design references: its buy station actors and its
 * on-ground loot spawn points.
 */
using CombatMaster.Battle.Gameplay.Actors;
using UnityEngine;

namespace CombatMaster.Battle
{
    public class DSMapLevelDesign : MonoBehaviour
    {
        [SerializeField] private Transform _onGroundLootSpawnPointGroup;

        public ActorBuyStation[] BuyStations;
        
        private OnGroundLootSpawnPoint[] _onGroundLootSpawnPoints;

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public OnGroundLootSpawnPoint[] OnGroundLootSpawnPoints => _onGroundLootSpawnPoints;
    }
}
