/*
 * Holds serializable settings for a moving segment: an angle range, a radius range and a state,
 * grouped so Unity can save them together.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
	public class MovingSegmentSettings
	{
		/// <summary>
		/// Nothing here checks that each minimum stays at or below its maximum.
		/// </summary>
		[System.Serializable]
		public struct AngleRange
		{
			public float MinAngle;
			public float MaxAngle;
		}
		
		[System.Serializable]
		public struct RadiusRange
		{
			public float MinRadius;
			public float MaxRadius;
		}
		
		public AngleRange Angle;
		public RadiusRange Radius;
		public MovingSegmentState State;
		
		private Vector2 _vectorMin;
		private Vector2 _vectorMax;
		
		private float _angleArea;
		private bool _isBuffered;
  }
}
