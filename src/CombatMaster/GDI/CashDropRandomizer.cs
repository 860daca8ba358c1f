using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI {
	[Serializable]
	public struct CashDropRandomizer {
		/// <summary>
		/// Holds the cash entries this randomizer chooses among, each with its own weight.
		/// </summary>
		public List<CashWeight> CashWeights;

		[Serializable]
		public struct CashWeight : IWeighted {
			[EntityTypeFilter(EntityType.Category.Resource, 2)]
			public EntityType CashId;

			/// <summary>
			/// Range only limits the inspector slider to 0–100; values set in code are not clamped.
			/// </summary>
			[Range(0f, 100f)]
			[SerializeField]
			private int _weight;

			public int Weight => _weight;
		}
	}
}
