/*
 * Use-type extension data for firing weapons: RPM, double-weapon flag, sprint-to-fire timing,
 * bullets and magazine use per shot, magazine capacity, bolt time, spread, hand and camera recoil,
 * crosshair growth and muzzle, shell and after-shot particle references. The Header and Range
 * attributes only shape how these fields appear in the Unity inspector.
 */
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	public class ShootUseTypeInfoExt : UseTypeInfoExt
	{
		public bool IsDoubleWeapon;
		public int RPM;
		public float SprintToFireDuration;
		public float SprintToFireOffset;
		[Range(1f, 10f)]
		public int BulletsPerShoot;
		public uint MagBulletsPerShoot;
		public uint MagCapacity;
		public float BoltTime;
		[Header("Spread Settings")]
		public Vector2 SpreadVerMinMax;
		public Vector2 SpreadHorMinMax;
		public float SpreadReduceBullets;
		public float SpreadReducePercent;
		[Header("Recoil Fps Hands")]
		public AnimationCurve RecoilKickVer;
		public AnimationCurve RecoilKickHor;
		public float RecoilKickPower;
		[Header("Recoil Camera")]
		public AnimationCurve CamRecoilCurve;
		public float CamRecoilDuration;
		public Vector2 CamRecoilPowerRange;
		public int CrosshairIncreasePower;
		public AssetRef FpsMuzzleParticle;
		public AssetRef TpsMuzzleParticle;
		public AssetRef ShellParticle;
		public AssetRef AfterShotParticle;

		/// <summary>
		/// Bolt behaviour is derived, not stored: a BoltTime of 0.5 makes this true, while zero or
		/// any negative value makes it false.
		/// </summary>
		public bool IsBolt => BoltTime > 0f;
	}
}
