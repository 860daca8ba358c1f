/*
 * Use-type extension data for thrown items: charge time and rotation range, throwing power and
 * upward power, rotate speed, and rotation and position offsets for impacts on head, body and
 * surface.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
	public class ThrowUseTypeInfoExt : UseTypeInfoExt
	{
		public float ChargeTime;
		public Vector2 ChargeRotationMinMax;
		public Vector2 ThrowingPower;
		public float ThrowingUpPower;
		public float RotateSpeed;
		public Vector3 ImpactRotationOffset;
		public float ImpactHeadPosOffset;
		public float ImpactBodyPosOffset;
		public float ImpactSurfacePosOffset;
	}
}
