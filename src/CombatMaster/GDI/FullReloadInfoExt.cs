/*
 * Full-reload settings whose multiplier comes from a serialized field, plus timing values and a
 * 0–100 rare-animation chance.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
	public class FullReloadInfoExt : ReloadTypeInfoExt
	{
		public override float ReloadMultiplier
		{
			get
			{
				return this.Multiplier;
			}
		}

		public float Multiplier;

		public float EmptyDuration;

		public float Duration;

		public float RareDuration;

		[Range(0f, 100f)]
		public int RareAnimationChance;
	}
}
