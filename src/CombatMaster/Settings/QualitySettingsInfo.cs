/*
 * Holds one graphics preset as a Unity asset, with separate lobby and battle fields for lighting,
 * shadows, textures, anti-aliasing and resolution. The class has no logic of its own. Its values
 * are set in the inspector and read by whatever holds a reference to the asset;
 * RenderQualityOptions, for example, pairs a RenderQuality value with one of these assets.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.Settings
{
	/// <summary>
	/// The asset-menu attribute lets an instance be created from the editor's Create menu under
	/// CombatMaster/Settings, with the default file name QualitySettingsInfo.
	/// </summary>
	[Token(Token = "0x200004D")]
	[CreateAssetMenu(menuName = "CombatMaster/Settings/QualitySettingsInfo", fileName = "QualitySettingsInfo")]
	public class QualitySettingsInfo : ScriptableObject
	{
		[Token(Token = "0x40001FB")]
		[FieldOffset(Offset = "0x18")]
		public ParticlesQualityType ParticlesQuality;

		[Token(Token = "0x40001FC")]
		[FieldOffset(Offset = "0x1C")]
		public DecalsQuality Decals;

		[Token(Token = "0x40001FD")]
		[FieldOffset(Offset = "0x20")]
		public bool BloodDecals;

		[Token(Token = "0x40001FE")]
		[FieldOffset(Offset = "0x21")]
		public bool ExplosionDecals;

		[Token(Token = "0x40001FF")]
		[FieldOffset(Offset = "0x22")]
		public bool LobbyLight;

		[Token(Token = "0x4000200")]
		[FieldOffset(Offset = "0x23")]
		public bool LobbyShadows;

		[Token(Token = "0x4000201")]
		[FieldOffset(Offset = "0x24")]
		public bool BattleLight;

		[Token(Token = "0x4000202")]
		[FieldOffset(Offset = "0x25")]
		public bool BodyCamPostProcess;

		[Token(Token = "0x4000203")]
		[FieldOffset(Offset = "0x26")]
		public bool OutlinePostProcess;

		[Token(Token = "0x4000204")]
		[FieldOffset(Offset = "0x27")]
		public bool FallBlurPostProcess;

		[Token(Token = "0x4000205")]
		[FieldOffset(Offset = "0x28")]
		public ShadowsQuality BattleShadows;

		[Token(Token = "0x4000206")]
		[FieldOffset(Offset = "0x2C")]
		public bool FogEnabled;

		[Token(Token = "0x4000207")]
		[FieldOffset(Offset = "0x30")]
		public TextureQuality LobbyTextureQuality;

		[Token(Token = "0x4000208")]
		[FieldOffset(Offset = "0x34")]
		public TextureQuality BattleTextureQuality;

		[Token(Token = "0x4000209")]
		[FieldOffset(Offset = "0x38")]
		public bool BattleAntiAliasing;

		[Token(Token = "0x400020A")]
		[FieldOffset(Offset = "0x39")]
		public bool LobbyAntiAliasing;

		[Token(Token = "0x400020B")]
		[FieldOffset(Offset = "0x3C")]
		public AnisotropicFiltering Anisotropic;

		[Token(Token = "0x400020C")]
		[FieldOffset(Offset = "0x40")]
		public bool StreamingMipMaps;

		/// <summary>
		/// This field uses the four-step QualityLevel enum rather than a count, so its default
		/// value is Low (0).
		/// </summary>
		[Token(Token = "0x400020D")]
		[FieldOffset(Offset = "0x44")]
		public QualityLevel MipMapRendersPerFrame;

		/// <summary>
		/// The three culling fields are plain ints with no range attribute, so the inspector
		/// accepts any value, including zero or a negative number.
		/// </summary>
		[Token(Token = "0x400020E")]
		[FieldOffset(Offset = "0x48")]
		public int ShortDistanceCulling;

		[Token(Token = "0x400020F")]
		[FieldOffset(Offset = "0x4C")]
		public int MidDistanceCulling;

		[Token(Token = "0x4000210")]
		[FieldOffset(Offset = "0x50")]
		public int LongDistanceCulling;

		[Token(Token = "0x4000211")]
		[FieldOffset(Offset = "0x54")]
		public bool DestructibleProps;

		[Token(Token = "0x4000212")]
		[FieldOffset(Offset = "0x58")]
		public FrameRate FramesPerSecond;

		[Token(Token = "0x4000213")]
		[FieldOffset(Offset = "0x5C")]
		public bool Ragdoll;

		/// <summary>
		/// Range(0, 1) limits only the inspector slider. Values assigned from code are not clamped,
		/// so readers of these four floats should not assume they stay within 0 to 1.
		/// </summary>
		[Token(Token = "0x4000214")]
		[Range(0f, 1f)]
		[FieldOffset(Offset = "0x60")]
		public float ResolutionLobby;

		[Token(Token = "0x4000215")]
		[Range(0f, 1f)]
		[FieldOffset(Offset = "0x64")]
		public float ScreenScaleLobby;

		[Token(Token = "0x4000216")]
		[Range(0f, 1f)]
		[FieldOffset(Offset = "0x68")]
		public float ResolutionBattle;

		[Token(Token = "0x4000217")]
		[Range(0f, 1f)]
		[FieldOffset(Offset = "0x6C")]
		public float ScreenScaleBattle;
	}
}
