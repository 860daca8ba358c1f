/*
 * Holds tuning data for a reload split into stages: a start phase with an alternative empty-start
 * duration, a list of paired reload steps, and an end phase. A speed factor is stored in
 * Multiplier and exposed through the overridden ReloadMultiplier property, so callers holding only
 * the ReloadTypeInfoExt base type can read it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Telnovik.Audio;
using DG.Tweening;

namespace CombatMaster.GDI
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x20000BF")]
	public class SeparateReloadInfoExt : ReloadTypeInfoExt
	{
		// Fields
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000687")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
		public float Multiplier;

		[Il2CppDummyDll.TokenAttribute(Token = "0x4000688")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x14")]
		public float EmptyStartDuration;

		[Il2CppDummyDll.TokenAttribute(Token = "0x4000689")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
		public float StartDuration;

		/// <summary>
		/// No initializer is present, so this list stays null until assigned.
		/// </summary>
		[Il2CppDummyDll.TokenAttribute(Token = "0x400068A")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
		public List<SeparateReloadPair> ReloadPairs;

		[Il2CppDummyDll.TokenAttribute(Token = "0x400068B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
		public float EndDuration;

		// Properties
		[Il2CppDummyDll.TokenAttribute(Token = "0x17000071")]
		public override float ReloadMultiplier
		{
			// Returns Multiplier unchanged.
			[Il2CppDummyDll.TokenAttribute(Token = "0x6000806")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x5A47D0", Offset = "0x5A3BD0", VA = "0x1805A47D0", Slot = "4")] get { return Multiplier; }
		}

		// Constructors
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000807")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x382D8B0", Offset = "0x382CCB0", VA = "0x18382D8B0")]
		public SeparateReloadInfoExt() { }
	}
}
