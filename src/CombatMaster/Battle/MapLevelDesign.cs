/*
 * Unity component that holds a map's level layout references and picks player spawn points for it.
 * Awake registers the component as the static instance, gathers team deathmatch and deathmatch
 * spawn points from their group transforms, including inactive children, splits the team points by
 * TeamId, and initializes the search-and-destroy and battle royale sub-designs if they are
 * assigned. Spawn choice picks a point set by team id, can narrow it to priority points, and
 * returns the point whose nearest enemy is farthest away.
 */
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Each Awake overwrites this field, so the most recently awakened map wins, and Instance
        /// stays null until one has run.
        /// </summary>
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

        public static MapLevelDesign Instance => _instance;
        public BRMapLevelDesign BRMapLevelDesign => _brMapLevelDesign;
        public SNDMapLevelDesign SNDMapLevelDesign => _sndMapLevelDesign;
        /// <summary>
        /// This is recomputed on every access rather than cached in Awake.
        /// </summary>
        public PlayerSpawnPoint[] WorkoutSpawnPoints => _playersWorkoutSpawnPointsGroup.GetComponentsInChildren<PlayerSpawnPoint>(true);

        private void Awake()
        {
            _instance = this;
            _playersTdmSpawnPoints = _playersTdmSpawnPointsGroup.GetComponentsInChildren<PlayerSpawnPoint>(true);
            // Points whose TeamId is neither 1 nor 2 stay only in the full team deathmatch array.
            _playersTdmSpawnPointsTeam1 = _playersTdmSpawnPoints.Where(p => p.TeamId == 1).ToArray();
            _playersTdmSpawnPointsTeam2 = _playersTdmSpawnPoints.Where(p => p.TeamId == 2).ToArray();
            _playersDeathMatchSpawnPoints = _playersDeathMatchSpawnPointsGroup.GetComponentsInChildren<PlayerSpawnPoint>(true);
            if (_sndMapLevelDesign != null)
                _sndMapLevelDesign.Init();
            if (_brMapLevelDesign != null)
                _brMapLevelDesign.Init();
        }

        /// <summary>
        /// Team 0 uses deathmatch points, teams 1 and 2 use their own halves, and any other id uses
        /// all team deathmatch points. The arrays are filled in Awake, so this must not run before
        /// it.
        /// </summary>
        public PlayerSpawnPoint ChooseSpawnPoint(int teamId, IReadOnlyCollection<Vector3> enemies, bool usePriorityPoints) =>
            ChooseSpawnPoint(teamId switch { 0 => _playersDeathMatchSpawnPoints, 1 => _playersTdmSpawnPointsTeam1, 2 => _playersTdmSpawnPointsTeam2, _ => _playersTdmSpawnPoints },
                enemies, usePriorityPoints);

        public static PlayerSpawnPoint ChooseSpawnPoint(PlayerSpawnPoint[] points, IReadOnlyCollection<Vector3> enemies, bool usePriorityPoints)
        {
            // The priority filter applies only if at least one point is flagged; otherwise every
            // point stays a candidate.
            var candidates = usePriorityPoints && points.Any(p => p.FirstSpawnPriority) ? points.Where(p => p.FirstSpawnPriority) : points;
            // Each candidate's score is the distance to its nearest enemy, and the highest score
            // wins. For example, if A is 3 and 10 away from two enemies and B is 5 and 6 away, A
            // scores 3 and B scores 5, so B is chosen. With no enemies every score is 0 and the
            // stable sort returns the first candidate. With no candidates the result is null.
            return candidates.OrderByDescending(p => enemies.Count == 0 ? 0f : enemies.Min(e => Vector3.Distance(e, p.transform.position))).FirstOrDefault();
        }
    }
}
