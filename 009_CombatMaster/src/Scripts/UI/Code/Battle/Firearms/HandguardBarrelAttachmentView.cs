using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	public class HandguardBarrelAttachmentView : AttachmentView
	{

		public List<EntityType> _compositeMuzzles;
		/// <summary>A composite muzzle sits on the handguard's muzzle joint.</summary>
		public override Transform GetCachedJoint(EntityType itemType, string level)
		{
			if (level == WeaponInfo.MuzzleJointName && _compositeMuzzles.Contains(itemType))
				level = WeaponInfo.HandguardMuzzleJointName;
			return base.GetCachedJoint(itemType, level);
		}
	}
}
