/*
 * Serializable pair that ties a SensitivityStrength value to the SensitivitySettingsInfo asset
 * holding the values for that strength.
 */
using System;
using Il2CppDummyDll;

namespace CombatMaster.Settings
{
	[Token(Token = "0x200004F")]
	[Serializable]
	public struct SensitivityOptions
	{
		[Token(Token = "0x400021A")]
		[FieldOffset(Offset = "0x0")]
		public SensitivityStrength Strength;

		[Token(Token = "0x400021B")]
		[FieldOffset(Offset = "0x8")]
		public SensitivitySettingsInfo SettingsInfo;
	}
}
