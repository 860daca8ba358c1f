/*
 * Plays AudioItem one-shot sounds in response to Unity UI events. A button plays on click, a
 * pointer target on press, release or click as chosen by a flag set, a slider on value changes
 * made while it is pressed, and a toggle one of two items depending on its new state. The button,
 * slider and toggle components find their control on the same GameObject, subscribe to its event
 * when they start, and unsubscribe in OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Il2CppDummyDll;
using Telnovik.Audio;

/// <summary>
/// Expects a Button on the same GameObject; without one, GetComponent returns null and subscribing
/// in Awake throws.
/// </summary>
[Token(Token = "0x2000002")]
public class EventAudioButtonClick : MonoBehaviour {
	[Token(Token = "0x4000001")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private AudioItem _item;

	[Token(Token = "0x4000002")]
	[FieldOffset(Offset = "0x30")]
	private Button _button;

	[Token(Token = "0x6000001")]
	[Address(RVA = "0xCFFCC0", Offset = "0xCFF0C0", VA = "0x180CFFCC0")]
	private void Awake() { _button = GetComponent<Button>(); _button.onClick.AddListener(PlaySound); }

	[Token(Token = "0x6000002")]
	[Address(RVA = "0xCFFDC0", Offset = "0xCFF1C0", VA = "0x180CFFDC0")]
	private void OnDestroy() { if (_button != null) _button.onClick.RemoveListener(PlaySound); }

	[Token(Token = "0x6000003")]
	[Address(RVA = "0xCFFEA0", Offset = "0xCFF2A0", VA = "0x180CFFEA0")]
	private void PlaySound() { _item.PlayOneShot(); }
}

/// <summary>
/// Needs no control component, because the EventSystem calls the pointer interfaces directly on
/// this object.
/// </summary>
[Token(Token = "0x2000003")]
public class EventAudioPointer : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler {
	/// <summary>
	/// Values are powers of two so they combine; for example 5 (OnDown | OnClick) plays on press
	/// and on click but not on release.
	/// </summary>
	[Flags]
	[Token(Token = "0x2000004")]
	private enum Event {
		[Token(Token = "0x4000006")]
		None = 0,
		[Token(Token = "0x4000007")]
		OnDown = 1,
		[Token(Token = "0x4000008")]
		OnUp = 2,
		[Token(Token = "0x4000009")]
		OnClick = 4
	}

	[Token(Token = "0x4000003")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private Event _event;

	[Token(Token = "0x4000004")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private AudioItem _item;

	[Token(Token = "0x6000005")]
	[Address(RVA = "0xD001F0", Offset = "0xCFF5F0", VA = "0x180D001F0", Slot = "4")]
	public void OnPointerDown(PointerEventData eventData) { if (_event.HasFlag(Event.OnDown)) _item.PlayOneShot(); }

	[Token(Token = "0x6000006")]
	[Address(RVA = "0xD00210", Offset = "0xCFF610", VA = "0x180D00210", Slot = "5")]
	public void OnPointerUp(PointerEventData eventData) { if (_event.HasFlag(Event.OnUp)) _item.PlayOneShot(); }

	[Token(Token = "0x6000007")]
	[Address(RVA = "0xD001D0", Offset = "0xCFF5D0", VA = "0x180D001D0", Slot = "6")]
	public void OnPointerClick(PointerEventData eventData) { if (_event.HasFlag(Event.OnClick)) _item.PlayOneShot(); }
}

/// <summary>
/// Plays only for value changes made while the slider is pressed, and at most once per frame, so a
/// drag that changes the value many times does not stack sounds.
/// </summary>
[Token(Token = "0x2000005")]
public class EventAudioSlider : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler {
	[Token(Token = "0x400000A")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private AudioItem _item;

	[Token(Token = "0x400000B")]
	[FieldOffset(Offset = "0x30")]
	private Slider _slider;

	[Token(Token = "0x400000C")]
	[FieldOffset(Offset = "0x38")]
	private bool _isPointerDown;

	/// <summary>
	/// Frame number of the last play, compared with Time.frameCount; it starts at 0.
	/// </summary>
	[Token(Token = "0x400000D")]
	[FieldOffset(Offset = "0x3C")]
	private int _playSoundFrame;

	[Token(Token = "0x6000009")]
	[Address(RVA = "0xD00370", Offset = "0xCFF770", VA = "0x180D00370")]
	private void Start() { _slider = GetComponent<Slider>(); _slider.onValueChanged.AddListener(PlaySound); }

	[Token(Token = "0x600000A")]
	[Address(RVA = "0xD00240", Offset = "0xCFF640", VA = "0x180D00240")]
	private void OnDestroy() { if (_slider != null) _slider.onValueChanged.RemoveListener(PlaySound); }

	[Token(Token = "0x600000B")]
	[Address(RVA = "0xD004A0", Offset = "0xCFF8A0", VA = "0x180D004A0")]
	private void Update() { }

	[Token(Token = "0x600000C")]
	[Address(RVA = "0xD00340", Offset = "0xCFF740", VA = "0x180D00340")]
	private void PlaySound(float val) { if (!_isPointerDown || _playSoundFrame == Time.frameCount) return; _playSoundFrame = Time.frameCount; _item.PlayOneShot(); }

	[Token(Token = "0x600000D")]
	[Address(RVA = "0x56AC10", Offset = "0x56A010", VA = "0x18056AC10", Slot = "4")]
	public void OnPointerDown(PointerEventData eventData) { _isPointerDown = true; }

	[Token(Token = "0x600000E")]
	[Address(RVA = "0xD00330", Offset = "0xCFF730", VA = "0x180D00330", Slot = "5")]
	public void OnPointerUp(PointerEventData eventData) { _isPointerDown = false; }
}

[Token(Token = "0x2000007")]
public class EventAudioToggle : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler {
	/// <summary>
	/// Played when the toggle turns on.
	/// </summary>
	[Token(Token = "0x4000012")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private AudioItem _itemOn;

	/// <summary>
	/// Played when the toggle turns off.
	/// </summary>
	[Token(Token = "0x4000013")]
	[FieldOffset(Offset = "0x30")]
	[SerializeField]
	private AudioItem _itemOff;

	[Token(Token = "0x4000014")]
	[FieldOffset(Offset = "0x48")]
	private bool _isPointerDown;

	[Token(Token = "0x4000015")]
	[FieldOffset(Offset = "0x50")]
	private Toggle _toggle;

	[Token(Token = "0x6000013")]
	[Address(RVA = "0xD00740", Offset = "0xCFFB40", VA = "0x180D00740")]
	private void Start() { _toggle = GetComponent<Toggle>(); _toggle.onValueChanged.AddListener(PlaySound); }

	[Token(Token = "0x6000014")]
	[Address(RVA = "0xD00570", Offset = "0xCFF970", VA = "0x180D00570")]
	private void OnDestroy() { if (_toggle != null) _toggle.onValueChanged.RemoveListener(PlaySound); }

	[Token(Token = "0x6000015")]
	[Address(RVA = "0xD00710", Offset = "0xCFFB10", VA = "0x180D00710")]
	private void PlaySound(bool isOn) { (isOn ? _itemOn : _itemOff).PlayOneShot(); }

	[Token(Token = "0x6000016")]
	[Address(RVA = "0xD00660", Offset = "0xCFFA60", VA = "0x180D00660", Slot = "4")]
	public void OnPointerDown(PointerEventData eventData) { _isPointerDown = true; }

	[Token(Token = "0x6000017")]
	[Address(RVA = "0xD00670", Offset = "0xCFFA70", VA = "0x180D00670", Slot = "5")]
	public void OnPointerUp(PointerEventData eventData) { _isPointerDown = false; }
}
