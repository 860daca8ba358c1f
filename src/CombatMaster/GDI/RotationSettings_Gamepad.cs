/*
 * Holds gamepad rotation tuning as a serializable Unity struct: a Vector2 of multipliers, a
 * DOTween Ease value and a power float, all public so they can be set in the Inspector. It also
 * offers twenty-six Evaluate methods, numbered 1 to 26, that each take one float and return a
 * float. As written, none of them reads its argument or any field, and each returns 0. No method
 * changes the struct, so the methods can be called in any order and the results never depend on
 * earlier calls.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	/// Being a struct, every assignment or pass by value copies all three fields, so editing a copy
	/// leaves the stored settings untouched. Space(5f) puts five pixels of gap above Multipliers in
	/// the Inspector, and the Header text labels the ease field and the power field that follows
	/// it. Multipliers' two floats take the first 8 bytes, which is why the ease field sits at
	/// offset 8 and the power at 0xC.
	/// </summary>
	[Serializable]
	[Token(Token = "0x200005E")]
	public struct RotationSettings_Gamepad
	{
		// Token: 0x0400044B RID: 1099
		[Token(Token = "0x400044B")]
		[FieldOffset(Offset = "0x0")]
		[Space(5f)]
		public Vector2 Multipliers;

		// Token: 0x0400044C RID: 1100
		[Token(Token = "0x400044C")]
		[FieldOffset(Offset = "0x8")]
		[Header("Acceleration DistanceBased Multiplier Percent Setting")]
		public DG.Tweening.Ease AccelerationDistanceBasedEaseType;

		// Token: 0x0400044D RID: 1101
		[Token(Token = "0x400044D")]
		[FieldOffset(Offset = "0xC")]
		public float AccelerationDistanceBasedPower;

		/// <summary>
		/// Evaluate1 sets result to 0 and returns it without touching value or the fields. For
		/// example, value 0.5 and value -3 both give 0, whatever Multipliers or
		/// AccelerationDistanceBasedPower hold.
		/// </summary>
		[Token(Token = "0x6000488")]
		[Address(RVA = "0x3817EF0", Offset = "0x38172F0", VA = "0x183817EF0")]
		public float Evaluate1(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000489")]
		[Address(RVA = "0x3817BF0", Offset = "0x3816FF0", VA = "0x183817BF0")]
		public float Evaluate2(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048A")]
		[Address(RVA = "0x3817D10", Offset = "0x3817110", VA = "0x183817D10")]
		public float Evaluate3(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048B")]
		[Address(RVA = "0x3817DD0", Offset = "0x38171D0", VA = "0x183817DD0")]
		public float Evaluate4(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048C")]
		[Address(RVA = "0x3817FB0", Offset = "0x38173B0", VA = "0x183817FB0")]
		public float Evaluate5(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048D")]
		[Address(RVA = "0x3818190", Offset = "0x3817590", VA = "0x183818190")]
		public float Evaluate6(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048E")]
		[Address(RVA = "0x3818010", Offset = "0x3817410", VA = "0x183818010")]
		public float Evaluate7(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600048F")]
		[Address(RVA = "0x38182B0", Offset = "0x38176B0", VA = "0x1838182B0")]
		public float Evaluate8(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000490")]
		[Address(RVA = "0x3818130", Offset = "0x3817530", VA = "0x183818130")]
		public float Evaluate9(float value)
		{
			float result = 0f;
			return result;
		}

		/// <summary>
		/// Evaluate10 works the same way as Evaluate1: value is ignored and 0 comes back, so a
		/// caller that multiplies by this result always gets 0.
		/// </summary>
		[Token(Token = "0x6000491")]
		[Address(RVA = "0x3817C50", Offset = "0x3817050", VA = "0x183817C50")]
		public float Evaluate10(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000492")]
		[Address(RVA = "0x3818310", Offset = "0x3817710", VA = "0x183818310")]
		public float Evaluate11(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000493")]
		[Address(RVA = "0x3817E30", Offset = "0x3817230", VA = "0x183817E30")]
		public float Evaluate12(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000494")]
		[Address(RVA = "0x3818070", Offset = "0x3817470", VA = "0x183818070")]
		public float Evaluate13(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000495")]
		[Address(RVA = "0x3817A20", Offset = "0x3816E20", VA = "0x183817A20")]
		public float Evaluate14(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000496")]
		[Address(RVA = "0x3817D70", Offset = "0x3817170", VA = "0x183817D70")]
		public float Evaluate15(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000497")]
		[Address(RVA = "0x3817E90", Offset = "0x3817290", VA = "0x183817E90")]
		public float Evaluate16(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000498")]
		[Address(RVA = "0x38181F0", Offset = "0x38175F0", VA = "0x1838181F0")]
		public float Evaluate17(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x6000499")]
		[Address(RVA = "0x3817AD0", Offset = "0x3816ED0", VA = "0x183817AD0")]
		public float Evaluate18(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600049A")]
		[Address(RVA = "0x3817B30", Offset = "0x3816F30", VA = "0x183817B30")]
		public float Evaluate19(float value)
		{
			float result = 0f;
			return result;
		}

		/// <summary>
		/// Evaluate20 likewise ignores value and the struct's fields and returns 0, so calling it
		/// on a copy or on the original gives the same answer.
		/// </summary>
		[Token(Token = "0x600049B")]
		[Address(RVA = "0x38180D0", Offset = "0x38174D0", VA = "0x1838180D0")]
		public float Evaluate20(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600049C")]
		[Address(RVA = "0x3817A70", Offset = "0x3816E70", VA = "0x183817A70")]
		public float Evaluate21(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600049D")]
		[Address(RVA = "0x3818250", Offset = "0x3817650", VA = "0x183818250")]
		public float Evaluate22(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600049E")]
		[Address(RVA = "0x3817CB0", Offset = "0x38170B0", VA = "0x183817CB0")]
		public float Evaluate23(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x600049F")]
		[Address(RVA = "0x3817B90", Offset = "0x3816F90", VA = "0x183817B90")]
		public float Evaluate24(float value)
		{
			float result = 0f;
			return result;
		}

		[Token(Token = "0x60004A0")]
		[Address(RVA = "0x38179C0", Offset = "0x3816DC0", VA = "0x1838179C0")]
		public float Evaluate25(float value)
		{
			float result = 0f;
			return result;
		}

		/// <summary>
		/// Evaluate26, the last of the set, also returns 0 for any input, including NaN or
		/// infinity, because value is never read.
		/// </summary>
		[Token(Token = "0x60004A1")]
		[Address(RVA = "0x3817F50", Offset = "0x3817350", VA = "0x183817F50")]
		public float Evaluate26(float value)
		{
			float result = 0f;
			return result;
		}
	}
}
