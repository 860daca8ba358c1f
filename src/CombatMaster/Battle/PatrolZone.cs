using System;
using UnityEngine;
using Telnovik.Utils;

namespace CombatMaster.Battle
{
	/// <summary>This a pool of spawn points for NPC fighter</summary>
	public class PatrolZone : SpawnPoint
	{
		/// <summary>Bot actor Team identifier</summary>
		[SerializeField] private int _teamId;

		/// <summary>Circle radius of the zone</summary>
		[Range(0.3f, 3f)]
		[SerializeField] private float _radius = 2;

		/// <summary>Look to the player type: a side or a front</summary>
		[SerializeField] private LookType _zoneType = LookType.ByMovement;
        
		/// <summary>Strafe step length diameter</summary>
		[Range(1.0f, 8.0f)]
		[SerializeField] private float _strafeDiameter = 3;

		/// <summary>Duration in seconds to change the patrol point</summary>
		[SerializeField] private Telnovik.Utils.RangeInt _durationPatrol = new Telnovik.Utils.RangeInt(5, 10);

		/// <summary>Center of the circle</summary>
		public Vector3 Center
			=> transform.position;

		/// <summary>
		/// Zone heading in degrees, read from the local Euler Y angle, so it falls in 0..360.
		/// </summary>
		public float YAngle
			=> transform.localEulerAngles.y;
        
		/// <summary>Bot actor Team identifier</summary>
		public int TeamId
			=> _teamId;

		public LookType ZoneType
			=> _zoneType;
        
		/// <summary>Radius range of center circle for move in zone</summary>
		public RangeFloat RadiusRand
			=> new RangeFloat(_radius * 0.8f, _radius * 1.2f);
        
		/// <summary>Radius of center circle for move in zone</summary>
		public float Radius
			=> _radius;
        
		/// <summary>The left point of the circle diameter</summary>
		public Vector3 LeftP1
			=> Center + (-transform.right * Radius);

		/// <summary>The right point of the circle diameter</summary>
		public Vector3 RightP2
			=> Center + (transform.right * Radius);
        
		/// <summary>Strafe step length</summary>
		public float StrafeLength
			=> _strafeDiameter;

		/// <summary>Strafe step length range</summary>
		public RangeFloat StrafeLengthRand
			=> new RangeFloat(_strafeDiameter * 0.8f, _strafeDiameter * 1.2f);
        
		/// <summary>Desired duration in ms to change the desired follow point</summary>
		public int DurationDestChange
			=> _durationPatrol.Value * 1000;
        
		/// <summary>Real duration range in ms to change the desired follow point</summary>
		public Telnovik.Utils.RangeInt DurationDestChangeRand
			=> new Telnovik.Utils.RangeInt(_durationPatrol.Min * 1000, _durationPatrol.Max * 1000);

		/// <summary>
		/// Half a unit beyond the radius, so points just outside the circle still count as in the
		/// zone. Example: a radius of 2 gives 2.5.
		/// </summary>
		public float IntersectDistance
			=> Radius + 0.5f;
                
		/// <summary>Returns a random point in circle</summary>
		public Vector3 GetRandomPoint()
		{
			// The distance comes from RadiusRand, which is built from 0.8 and 1.2 times the
			// radius, so a point may lie outside the circle.
			float length = RadiusRand.Value;
			float angle = UnityEngine.Random.Range(0f, 360f) * Mathf.Deg2Rad;
                        
			// Sin on X and Cos on Z make angle 0 point along world +Z. The zone's rotation is not
			// applied, and Y always equals the center's.
			return Center + new Vector3(length * Mathf.Sin(angle), 0f, length * Mathf.Cos(angle));
		}
        
		/// <summary>Determines whether the point is on the zone</summary>
		public bool IsIntersectZone(Vector3 p)
			=> Vector3.Distance(Center, p) < IntersectDistance;
	}
}
