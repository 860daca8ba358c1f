using System;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
	// Token: 0x02000117 RID: 279
	[Serializable]
	public struct WeaponRandomizer
	{
		// Token: 0x04000858 RID: 2136
		[Range(0, 100)]
		public int HasBlueprintChance;

		// Token: 0x04000859 RID: 2137
		[MinMax(0, 6)]
		public global::Telnovik.Utils.RangeInt AttachmentCount;

		// Token: 0x0400085A RID: 2138
		[Range(0, 100)]
		public int HasCamoChance;

		// Token: 0x0400085B RID: 2139
		[Range(0, 100)]
		public int HasDetailColorChance;

		// Token: 0x0400085C RID: 2140
		[Range(0, 100)]
		public int HasReticleChance;

		// Token: 0x0400085D RID: 2141
		public bool IsRandomizeCategory;

		// Token: 0x0400085E RID: 2142
		[EntityTypeFilter(EntityType.Weapon)]
		public EntityType Weapon;
	}
}
