/*
 * Each frame, moves the ScrollRect on this GameObject up or down by the right stick's tilt; Awake
 * caches that ScrollRect first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

namespace CombatMaster.View
{
	public class GamepadScroll : MonoBehaviour
	{
		[SerializeField]
		private bool _invert;

		[SerializeField]
		private float _sensitivity;

		private ScrollRect _scrollRect;

		private PointerEventData _pointerEventData;

		// The pad's right stick scrolls the scroll rect vertically.
		private void Update ()
		{
			var stick = Gamepad.current?.rightStick.y.ReadValue() ?? 0f;
			// Tilt under 0.1 and a missing pad (read as 0) do nothing; stick 0.5, sensitivity 2
			// and a 0.02s frame add 0.02.
			if (Mathf.Abs(stick) >= 0.1f)
				_scrollRect.verticalNormalizedPosition += (_invert ? -stick : stick) * _sensitivity * Time.unscaledDeltaTime;
		}

		private void Awake ()
		{
			_scrollRect = GetComponent<ScrollRect>();
		}
	}
}
