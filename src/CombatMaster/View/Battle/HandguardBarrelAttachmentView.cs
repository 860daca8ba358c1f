using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	public class HandguardBarrelAttachmentView : AttachmentView
	{

		public List<EntityType> _compositeMuzzles;
		public override Transform GetCachedJoint(EntityType itemType, string level)
		{
			if (level == WeaponInfo.MuzzleJointName && _compositeMuzzles.Contains(itemType))
				level = WeaponInfo.HandguardMuzzleJointName;
			return base.GetCachedJoint(itemType, level);
		}
	}
}
