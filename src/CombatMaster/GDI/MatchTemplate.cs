/*
 * Defines a Unity asset, creatable from the editor's asset menu, that holds a match's audio
 * entries. These are a list of battle music and single entries for the play button, the
 * announcer's match start and kill confirmations. The fields only store data; nothing here plays
 * them or chooses among them.
 */
using System;
using System.Collections.Generic;
using Telnovik.Audio;
using Telnovik.Utils;
using UnityEngine;
using Il2CppDummyDll;
namespace CombatMaster.GDI
{
// Namespace: CombatMaster.GDI
[Token(Token = "0x2000039")]
[CreateAssetMenu(menuName = "CombatMaster/AudioTemplates/MatchTemplate", fileName = "MatchTemplate")]
[Serializable]
public class MatchTemplate : GdiScriptable
{
	// Methods

	// RVA: 0x37F6D20 Offset: 0x37F6120 VA: 0x1837F6D20
	[Token(Token = "0x600027D")]
	[Address(RVA = "0x37F6D20", Offset = "0x37F6120", VA = "0x1837F6D20")]
	public MatchTemplate() { }

	// Fields
	[Token(Token = "0x40002C3"), FieldOffset(Offset = "0x20")]
	public List<AudioItem> BattleMusic;

	[Token(Token = "0x40002C4"), FieldOffset(Offset = "0x28")]
	public AudioItem ButtonPlay;

	[Token(Token = "0x40002C5"), FieldOffset(Offset = "0x40")]
	public AudioItem AnnouncerStartMatch;

	/// <summary>
	/// The five kill-confirm fields are separate entries, and nothing here decides which one
	/// applies.
	/// </summary>
	[Token(Token = "0x40002C6"), FieldOffset(Offset = "0x58")]
	public AudioItem KillConfirm;

	[Token(Token = "0x40002C7"), FieldOffset(Offset = "0x70")]
	public AudioItem KillConfirm2;

	[Token(Token = "0x40002C8"), FieldOffset(Offset = "0x88")]
	public AudioItem KillConfirm3_4;

	[Token(Token = "0x40002C9"), FieldOffset(Offset = "0xA0")]
	public AudioItem KillConfirm5_6;

	[Token(Token = "0x40002CA"), FieldOffset(Offset = "0xB8")]
	public AudioItem KillConfirm7;
}

}
