/*
 * Holds a serializable list pairing weapon entity types with integer weights, which the Unity
 * inspector edits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace CombatMaster.GDI
{
	[Serializable]
	public struct LethalWeaponDropRandomizer
	{
		[Serializable]
		public struct LethalWeaponWeight
		{
			[EntityTypeFilter(EntityType.Category.Weapon)]
			public EntityType WeaponId;

			[SerializeField]
			[Range(0f, 100f)]
			private int _weight;

			public int Weight => _weight;
		}

		public List<LethalWeaponWeight> LethalWeaponWeights;
	}
}
