using Code.Scripts.CombatMaster.Battle;
using Telnovik.Debug;
using Pathfinding;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.Battle
{
    public class MapLevelDesign : MonoBehaviour
    {
        #region Realtime Light
        [SerializeField] private Light _realtimeLight;
        [SerializeField] private Transform _fpsSpotLight;
        [SerializeField] private bool _forceEnableFPSLight;
        #endregion
        
        #region Props
        [SerializeField] private GameObject _zipLinesGroup;
        #endregion

        #region Player Spawn Points
        [Header("Player Spawn Points")]
        [SerializeField] private Transform _playersTdmSpawnPointsGroup;
        [SerializeField] private Transform _playersDeathMatchSpawnPointsGroup;
        [SerializeField] private Transform _playersWorkoutSpawnPointsGroup;
        #endregion

        #region Actor Spawn Points
        [Header("Targets Spawn Points")]
        [SerializeField] private Transform _targetsSpawnPointGroup;
        [SerializeField] private ActorType _actorType;
        #endregion

        #region Combat Master

        [Header("Combat Master")]
        [SerializeField] [FormerlySerializedAs("_chestSpawnPointGroup")] private Transform _weaponBoxesSpawnPointGroup;
        [SerializeField] private Transform _comingSoonSpawnPointsGroup;
        #endregion

        #region BattleRoyale

        [SerializeField] private BRMapLevelDesign _brMapLevelDesign;

        #endregion
        
        #region Search And Destroy

        [SerializeField] private SNDMapLevelDesign _sndMapLevelDesign;

        #endregion

        #region Domination

        [SerializeField] private DSMapLevelDesign _dsMapLevelDesign;

        #endregion

        [Header("Bot Patrol Zones")]
        [SerializeField] private Transform[] _patrolZonePresets;

        private Color _lightColor;
        private float _lightIntensity;

        private static MapLevelDesign _instance;

        private PlayerSpawnPoint[] _playersTdmSpawnPoints;
        private PlayerSpawnPoint[] _playersTdmSpawnPointsTeam1;
        private PlayerSpawnPoint[] _playersTdmSpawnPointsTeam2;
        private PlayerSpawnPoint[] _playersDeathMatchSpawnPoints;
        private ActorSpawnPoint[] _actorSpawnPoints;
        private WeaponBoxSpawnPoint[] _weaponBoxSpawnPoints;
        private ComingSoonSpawnPoint[] _comingSoonSpawnPoints;
        private PatrolZone[] _patrolZones;
        private PatrolZone[] _patrolZonesTeam1;
        private PatrolZone[] _patrolZonesTeam2;
        private Light _fpsLight;
    }
}
