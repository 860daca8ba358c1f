/*
 * Serializable inspector data for bullet drops: a list of entries, each pairing a resource entity
 * type and an amount with a weight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	public struct BulletsDropRandomizer
	{
		public List<BulletsDropRandomizer.BulletsWeight> BulletsTypeWeights;

		[Serializable]
		public struct BulletsWeight
		{
			[EntityTypeFilter(EntityType.Category.Resource, (byte)3)]
			public EntityType BulletsId;

			public int Amount;

			/// <summary>
			/// Range limits only the inspector slider, not values assigned elsewhere.
			/// </summary>
			[SerializeField]
			[Range(0f, 100f)]
			private int _weight;
		}
	}
}
