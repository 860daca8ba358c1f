/*
 * Declares a component that holds settings for playing an AudioItem at chosen lifecycle moments.
 * The settings are a flag set that names the moments, the item, a delay and a remembered
 * active-self state. None of the lifecycle methods declared here act on these settings.
 */
using System;
using UnityEngine;
using Il2CppDummyDll;

namespace Telnovik.Audio {
	[Token(Token = "0x200000A")]
	public class EventAudioItem : MonoBehaviour {
		/// <summary>
		/// Each value is a distinct power of two, so several moments can be combined; for example
		/// 18 is OnEnable | OnEnableSelf.
		/// </summary>
		[Flags]
		[Token(Token = "0x200000B")]
		private enum Event {
			[Token(Token = "0x4000023")]
			None = 0,
			[Token(Token = "0x4000024")]
			Awake = 1,
			[Token(Token = "0x4000025")]
			OnEnable = 2,
			[Token(Token = "0x4000026")]
			OnDisable = 4,
			[Token(Token = "0x4000027")]
			OnDestroy = 8,
			[Token(Token = "0x4000028")]
			OnEnableSelf = 16,
			[Token(Token = "0x4000029")]
			OnDisableSelf = 32
		}

		[Token(Token = "0x400001E")]
		[FieldOffset(Offset = "0x18")]
		[SerializeField]
		private Event _event;

		[Token(Token = "0x400001F")]
		[FieldOffset(Offset = "0x20")]
		[SerializeField]
		private AudioItem _item;

		[Token(Token = "0x4000020")]
		[FieldOffset(Offset = "0x38")]
		[SerializeField]
		private float _delay;

		[Token(Token = "0x4000021")]
		[FieldOffset(Offset = "0x3C")]
		private bool _lastActiveSelfState;

		[Token(Token = "0x600001F")]
		[Address(RVA = "0xCFFEB0", Offset = "0xCFF2B0", VA = "0x180CFFEB0")]
		private void Awake() { }

		[Token(Token = "0x6000020")]
		[Address(RVA = "0xD00030", Offset = "0xCFF430", VA = "0x180D00030")]
		private void OnEnable() { }

		[Token(Token = "0x6000021")]
		[Address(RVA = "0xCFFF60", Offset = "0xCFF360", VA = "0x180CFFF60")]
		private void OnDisable() { }

		[Token(Token = "0x6000022")]
		[Address(RVA = "0xCFFF20", Offset = "0xCFF320", VA = "0x180CFFF20")]
		private void OnDestroy() { }
	}
}
