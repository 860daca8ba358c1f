/*
 * Holds a battle-royale map's level-design settings in one Unity component: map size, fog range,
 * helicopter, zone, road material and gulag references. Init fills public arrays of loadout drop
 * points, gulag wait and battle spawn points and gulag patrol zones from the children of
 * serialized group transforms. Those arrays stay unfilled until Init runs. OnDestroy clears the
 * arrays and the map's transform references. EvaluateFogDensity turns a normalized height into a
 * fog density between the configured bottom and top values.
 */
using UnityEngine;
using Dest.Math;
using CombatMaster.Battle.Gameplay;

namespace CombatMaster.Battle
{
	/// <summary>
	/// Unity runs this component's messages, such as Update and OnDestroy, in the editor as well as
	/// in play mode.
	/// </summary>
	[ExecuteInEditMode]
	public class BRMapLevelDesign : MonoBehaviour
	{
		private static readonly int _propertyIdA;
		private static readonly int _propertyIdB;

		public float LabelsHideHeight;

		[SerializeField] private Transform _polygonVerticesGroup = null;
		[SerializeField] private Transform _loadoutDropSpawnPointGroup;
		private Polygon2 _polyBounds;
		private Polygon3 _polyBounds3;
		public Transform CenterOfMap = null;
		public float MapActiveRadius = 100f;
		public Transform PlayerSkySpawnPoint = null;

		public Vector2 MapSize = new Vector2(1024, 1024);
		/// <summary>
		/// x is the fog density at normalized height 0 and y the density at height 1, as read by
		/// EvaluateFogDensity.
		/// </summary>
		public Vector2 FogDensityBottomTop = new Vector2(0.1f, 1);

		[HideInInspector] public LoadoutDropSpawnPoint[] LoadoutDropSpawnPoints;

		[Header("Helicopters settings")]
		public BrHelicopters Helicopter;
		public float HelicopterRadiusOffset = 40f;
		public float HelicopterHeight = 250f;

		[Header("Battle Royale Zone")]
		public GameObject BattleRoyaleZone;
		public BRIntroSceneAnimation BRIntroSceneAnimation;
		public Material[] RoadMaterials;

		[Header("Gulag Settings")]
		[SerializeField] private Transform _playersGulagWaitSpawnPointsGroup = null;
		[SerializeField] private Transform _playersGulagBattleSpawnPointsGroup = null;
		[SerializeField] private Transform _gulagPatrolZonesParent = null;

		/// <summary>
		/// Rebuilt from their group transforms by FindSpawnPoints, so they are hidden rather than
		/// edited in the inspector.
		/// </summary>
		[HideInInspector] public PlayerSpawnPoint[] PlayersGulagWaitSpawnPoints;
		[HideInInspector] public PlayerSpawnPoint[] PlayersGulagBattleSpawnPoints;
		[HideInInspector] public PatrolZone[] GulagPatrolZones;

		private float _mapDensity;

		public Segment3 RaycastDownFrom(Vector3 from)
		{
			return default;
		}

		static BRMapLevelDesign()
		{
		}

		private void InitPolygon()
		{
		}

		private void OnDestroy()
		{
			// Dropping these references keeps the destroyed component from holding the collected
			// spawn components.
			LoadoutDropSpawnPoints = null;

			PlayersGulagWaitSpawnPoints = null;
			PlayersGulagBattleSpawnPoints = null;

			GulagPatrolZones = null;

			CenterOfMap = null;
			PlayerSkySpawnPoint = null;

		}
		public (Vector3 position, Quaternion rotation) GetSkySpawnPosition()
		{
			// Needs PlayerSkySpawnPoint assigned, and OnDestroy sets it to null, so calls made
			// after destruction fail.
			return (PlayerSkySpawnPoint.position, PlayerSkySpawnPoint.rotation);
		}
		private void PrepareMap()
		{
		}
		public float MapDensity => _mapDensity;
		public float MapHeight0 { get; private set; }
		public float MapHeight1 { get; private set; }
		public void Init()
		{
			FindSpawnPoints();
		}

		private void FindSpawnPoints()
		{
			// An unassigned group gives an empty array, so every array is non-null after Init, and
			// passing true includes inactive children.
			T[] In<T>(Transform group) => group != null ? group.GetComponentsInChildren<T>(true) : System.Array.Empty<T>();
			LoadoutDropSpawnPoints = In<LoadoutDropSpawnPoint>(_loadoutDropSpawnPointGroup);
			PlayersGulagWaitSpawnPoints = In<PlayerSpawnPoint>(_playersGulagWaitSpawnPointsGroup);
			PlayersGulagBattleSpawnPoints = In<PlayerSpawnPoint>(_playersGulagBattleSpawnPointsGroup);
			GulagPatrolZones = In<PatrolZone>(_gulagPatrolZonesParent);
		}

		private void Update()
		{
		}

		public Segment3 GetSegmentHelicoptersMove(Vector3 entryPoint)
		{
			return default;
		}

		public void InitializeBuffers()
		{
		}

		public bool IsHelicopterInActiveZone()
		{
			return default;
		}

		public (Vector3 position, Quaternion rotation) GetHelicopterSpawnPosition()
		{
			return default;
		}

		public bool IsIntersectActiveMapZone(Vector3 point)
		{
			return default;
		}

		/// <summary>
		/// Mathf.Lerp clamps its input to 0..1: with the defaults (0.1, 1), height 0.5 gives 0.55
		/// and height 1.5 gives 1.
		/// </summary>
		public float EvaluateFogDensity(float normalizedHeight) =>
			Mathf.Lerp(FogDensityBottomTop.x, FogDensityBottomTop.y, normalizedHeight);

		private Polygon3 Polygon3
		{
			get
			{
				return default;
			}
		}
		private Polygon2 Polygon2
		{
			get
			{
				return default;
			}
		}

		public void SetRoadMaterialOffset(float normalizedOffset)
		{
		}
	}
}
