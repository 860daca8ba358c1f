/*
 * Holds serializable tuning values for pixel-driven rotation: a pixel-to-angle factor, a vertical
 * multiplier, and two acceleration groups that each pair a DOTween Ease with a pixel limit and a
 * power.
 */
using DG.Tweening;
using UnityEngine;
using System;

namespace CombatMaster.GDI {
	/// <summary>
	/// Serializable lets Unity show and save these fields in the inspector wherever this struct is
	/// a serialized field.
	/// </summary>
	[Serializable]
	public struct RotationSettings {
		[Space(5f)]
		public float PixelToAngleCoefficient;

		public float VerticalMultiplier;

		[Header("Acceleration SpeedBased Multiplier Percent Setting")]
		public Ease AccelerationSpeedBasedEaseType;

		public float AccelerationSpeedBasedEaseMaxPixelValue;

		public float AccelerationSpeedBasedPower;

		[Header("Acceleration DistanceBased Multiplier Percent Setting")]
		public Ease AccelerationDistanceBasedEaseType;

		public float AccelerationDistanceBasedEaseMaxPixelValue;

		public float AccelerationDistanceBasedPower;
	}
}
