/*
 * Serializable pair that ties a RenderQuality value to the QualitySettingsInfo asset holding the
 * concrete options for it.
 */
using System;
using Il2CppDummyDll;

namespace CombatMaster.Settings
{
	[Token(Token = "0x200004E")]
	[Serializable]
	public struct RenderQualityOptions
	{
		[Token(Token = "0x4000218")]
		[FieldOffset(Offset = "0x0")]
		public RenderQuality Quality;

		[Token(Token = "0x4000219")]
		[FieldOffset(Offset = "0x8")]
		public QualitySettingsInfo SettingsInfo;
	}
}
