/*
 * Exposes a map's bomb spawn point, two plant zones, explosion effect and per-team player spawn
 * points, all taken from scene references.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    [ExecuteInEditMode]
    public class SNDMapLevelDesign : MonoBehaviour
    {
        [SerializeField] Transform _playersTdmSpawnPointsGroup;
        [SerializeField] OnGroundLootSpawnPoint _sndBombSpawnPoint;
        [SerializeField] GameObject _plantedZoneA, _plantedZoneB;

        public PlayerSpawnPoint[] FirstTeamSpawnPoints { get; private set; }

        public PlayerSpawnPoint[] SecondTeamSpawnPoints { get; private set; }

        public OnGroundLootSpawnPoint SndBombSpawnPoint => _sndBombSpawnPoint;

        public GameObject PlantedZoneA => _plantedZoneA;

        public GameObject PlantedZoneB => _plantedZoneB;

        public GameObject ExplosionParticle;

        /// <summary>
        /// Must run before either team array is read, since both stay null until then.
        /// </summary>
        public void Init()
        {
            FirstTeamSpawnPoints = PlayersTdmSpawnPoints(1);
            SecondTeamSpawnPoints = PlayersTdmSpawnPoints(2);
        }

        public PlayerSpawnPoint[] PlayersTdmSpawnPoints(int teamId)
        {
            // Inactive children and the group object itself are searched, and a team without
            // points gets an empty array.
            return System.Array.FindAll(_playersTdmSpawnPointsGroup.GetComponentsInChildren<PlayerSpawnPoint>(true), p => p.TeamId == teamId);
        }
    }
}
