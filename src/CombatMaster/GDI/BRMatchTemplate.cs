/*
 * Defines a Unity asset, creatable from the editor's asset menu, that extends the match audio set
 * with two more entries: intro music and final-zone music.
 */
using System;
using Telnovik.Audio;
using Telnovik.Utils;
using UnityEngine;
using Il2CppDummyDll;
namespace CombatMaster.GDI
{
// Namespace: CombatMaster.GDI
[Token(Token = "0x2000038")]
[CreateAssetMenu(menuName = "CombatMaster/AudioTemplates/BRMatchTemplate", fileName = "BRMatchTemplate")]
[Serializable]
public class BRMatchTemplate : MatchTemplate
{
	// Methods

	// RVA: 0x37F6D20 Offset: 0x37F6120 VA: 0x1837F6D20
	[Token(Token = "0x600027C")]
	[Address(RVA = "0x37F6D20", Offset = "0x37F6120", VA = "0x1837F6D20")]
	public BRMatchTemplate() { }

	// Fields
	[Token(Token = "0x40002C1"), FieldOffset(Offset = "0xD0"), Header("Music")]
	public AudioItem IntroMusic;

	/// <summary>
	/// Shows below IntroMusic under the same Music inspector header, because Header draws above its
	/// field and the fields after it follow.
	/// </summary>
	[Token(Token = "0x40002C2"), FieldOffset(Offset = "0xE8")]
	public AudioItem FinalZoneMusic;
}

}
