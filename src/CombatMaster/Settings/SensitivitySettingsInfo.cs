/*
 * Stores look-sensitivity values as a Unity asset, with one standard value and one value per scope
 * magnification. These are laid out twice as parallel sets, under Touch and Gyroscope headers.
 * Each value is a float that the inspector slider limits to 0 to 5. Nothing in this class applies
 * the values; other code reads them from the asset.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.Settings
{
	[Token(Token = "0x2000050")]
	[CreateAssetMenu(menuName = "CombatMaster/Settings/SensitivitySettingsInfo", fileName = "SensitivitySettingsInfo")]
	public class SensitivitySettingsInfo : ScriptableObject
	{
		/// <summary>
		/// The Header attribute only groups fields in the inspector. The Touch group runs until the
		/// Gyroscope header on GyroStandardSensitivity.
		/// </summary>
		[Token(Token = "0x400021C")]
		[Header("Touch")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x18")]
		public float StandardSensitivity;

		/// <summary>
		/// Range(0, 5) constrains only the inspector slider. Values assigned from code can fall
		/// outside that range.
		/// </summary>
		[Token(Token = "0x400021D")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x1C")]
		public float ScopeX1_5Sensitivity;

		[Token(Token = "0x400021E")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x20")]
		public float ScopeX2Sensitivity;

		[Token(Token = "0x400021F")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x24")]
		public float ScopeX2_4Sensitivity;

		[Token(Token = "0x4000220")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x28")]
		public float ScopeX3Sensitivity;

		[Token(Token = "0x4000221")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x2C")]
		public float ScopeX4Sensitivity;

		[Token(Token = "0x4000222")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x30")]
		public float ScopeX6Sensitivity;

		[Token(Token = "0x4000223")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x34")]
		public float ScopeX8Sensitivity;

		/// <summary>
		/// Each touch field has a Gyro-prefixed counterpart in the same order. If a scope
		/// magnification is added to or removed from one set, the other set no longer matches.
		/// </summary>
		[Token(Token = "0x4000224")]
		[Header("Gyroscope")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x38")]
		public float GyroStandardSensitivity;

		[Token(Token = "0x4000225")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x3C")]
		public float GyroScopeX1_5Sensitivity;

		[Token(Token = "0x4000226")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x40")]
		public float GyroScopeX2Sensitivity;

		[Token(Token = "0x4000227")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x44")]
		public float GyroScopeX2_4Sensitivity;

		[Token(Token = "0x4000228")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x48")]
		public float GyroScopeX3Sensitivity;

		[Token(Token = "0x4000229")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x4C")]
		public float GyroScopeX4Sensitivity;

		[Token(Token = "0x400022A")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x50")]
		public float GyroScopeX6Sensitivity;

		[Token(Token = "0x400022B")]
		[Range(0f, 5f)]
		[FieldOffset(Offset = "0x54")]
		public float GyroScopeX8Sensitivity;
	}
}
