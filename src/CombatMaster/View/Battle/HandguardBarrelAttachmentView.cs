/*
 * Redirects lookups of the muzzle joint to the handguard muzzle joint for entity types listed as
 * composite muzzles, then resolves through the base joint cache.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	public class HandguardBarrelAttachmentView : AttachmentView
	{

		/// <summary>
		/// Must be assigned before the muzzle joint is requested, since Contains is only checked
		/// after the joint name matches.
		/// </summary>
		public List<EntityType> _compositeMuzzles;
		public override Transform GetCachedJoint(EntityType entityType, string jointName)
		{
			if (jointName == WeaponInfo.MuzzleJointName && _compositeMuzzles.Contains(entityType))
				jointName = WeaponInfo.HandguardMuzzleJointName;
			return base.GetCachedJoint(entityType, jointName);
		}
	}
}
