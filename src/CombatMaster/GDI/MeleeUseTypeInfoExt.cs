/*
 * Use-type extension data for melee items: range, RPM and slash direction.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
	public class MeleeUseTypeInfoExt : UseTypeInfoExt
	{
		public int Range;
		public int RPM;
		public SlashDirection SlashDirection;
	}
}
