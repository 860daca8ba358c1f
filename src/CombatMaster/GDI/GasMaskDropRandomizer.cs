/*
 * Holds a serializable list of gas mask resource ids, each paired with a weight exposed through
 * IWeighted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	public struct GasMaskDropRandomizer
	{
		[Serializable]
		public struct GasMaskWeight : IWeighted
		{
			[EntityType(EntityType.Category.Resource, 15)]
			public EntityType GasMaskId;
			/// <summary>
			/// Range only limits the value in the Unity inspector; the private field is otherwise
			/// set only through serialization.
			/// </summary>
			[SerializeField, Range(0, 100)]
			private Int32 _weight;

			public Int32 Weight => _weight;
		}

		public List<GasMaskWeight> GasMaskWeights;
	}
}
