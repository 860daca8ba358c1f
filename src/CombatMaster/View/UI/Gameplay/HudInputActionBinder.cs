/*
 * Turns a gamepad button, keyboard key or mouse button into UI pointer events on a target object,
 * so a HUD element reacts as if it had been clicked. Awake caches components and uses this
 * object's transform when no target is set. Each Update polls the configured input while the
 * target is active, or always if _alwaysActive is set. It compares the result with the previous
 * frame and sends pointer-down on a press edge, and pointer-up plus click on a release edge. It
 * then refreshes the prompt that names the input to use.
 */
using CombatMaster.View.Binders;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Gameplay
{
    public class HudInputActionBinder : MonoBehaviour
    {
        [SerializeField] private Transform _target;
        [SerializeField] private bool _supportGamepad;
        [SerializeField] private GamepadButton _gamepadButton;
        [SerializeField] private Key _keyboardKey;
        [SerializeField] private MouseButton _mouseButton;
        [SerializeField] private GameObject _promptGo;
        [SerializeField] private TMPro.TextMeshProUGUI _textPrompt;
        [SerializeField] private bool _alwaysActive;
        [SerializeField] private Vector2 _raycastPivot;
        [SerializeField] private bool _tintColor;

        private RectTransform _rectTransform;
        /// <summary>
        /// This is null before the first poll and is treated as not pressed, so an input already
        /// held on the first polled frame still fires a press.
        /// </summary>
        private bool? _lastPressed;

        private void CacheComponents()
        {
            _rectTransform = transform as RectTransform;
            if (_target == null)
                _target = transform;
        }

        private void RefreshPrompt()
        {
            var gamepad = _supportGamepad && Gamepad.current != null;
            // The prompt is hidden when the binding is mouse-only (no key set) and no gamepad is
            // in use.
            if (_promptGo != null)
                _promptGo.SetActive(gamepad || _keyboardKey != Key.None);
            RefreshPromptText();
        }

        private void RefreshPromptText()
        {
            if (_textPrompt != null)
                _textPrompt.text = _supportGamepad && Gamepad.current != null ? _gamepadButton.ToString() : _keyboardKey.ToString();
        }

        private void UpdateGamepadInput()
        {
        }

        private void UpdateKeyboardInput()
        {
        }

        private void UpdateMouseInput()
        {
        }

        private void UpdatePointerInput()
        {
        }

        private void UpdateHoverState()
        {
        }

        private void ResetHoverState()
        {
        }

        private void Update()
        {
            // While skipped, _lastPressed is not updated. If the input was held when the target
            // went inactive and released while it was inactive, ReleaseAction fires on the first
            // frame after reactivation.
            if (!_alwaysActive && !_target.gameObject.activeInHierarchy)
                return;
            var mouse = Mouse.current;
            // The gamepad button is checked first; otherwise a set keyboard key is used, and a
            // mouse button only when the key is Key.None. For example, with _keyboardKey None and
            // _mouseButton Right, the right mouse button drives the action. Any mouse value
            // outside the four named cases maps to the back button.
            var pressed = _supportGamepad && Gamepad.current != null && Gamepad.current[_gamepadButton].isPressed
                || (_keyboardKey != Key.None ? Keyboard.current != null && Keyboard.current[_keyboardKey].isPressed
                    : mouse != null && (_mouseButton switch
                    {
                        MouseButton.Left => mouse.leftButton, MouseButton.Right => mouse.rightButton, MouseButton.Middle => mouse.middleButton,
                        MouseButton.Forward => mouse.forwardButton, _ => mouse.backButton
                    }).isPressed);
            // Detects edges only: held input gives true on consecutive frames, so no extra presses
            // are sent, and a false-to-true change fires PressAction once.
            if (pressed != (_lastPressed ?? false))
            {
                if (pressed)
                    PressAction();
                else
                    ReleaseAction();
            }
            _lastPressed = pressed;
            // The prompt is refreshed every polled frame, so connecting or disconnecting a gamepad
            // updates its visibility and text.
            RefreshPrompt();
        }

        private void ApplyInputState()
        {
        }

        private void OnDrawGizmos()
        {
        }

        private void RaycastTarget()
        {
        }

        private void ComputeRaycastRect()
        {
        }

        private void ApplyTint()
        {
        }

        private void ResetTint()
        {
        }

        private void PerformAction()
        {
        }

        private void ShowPrompt()
        {
        }

        private void HidePrompt()
        {
        }

        private void RefreshVisibility()
        {
        }

        private void Awake()
        {
            CacheComponents();
        }

        private void OnControlsChanged()
        {
        }

        private void SubscribeToInput()
        {
        }

        private void UnsubscribeFromInput()
        {
        }

        private void OnGamepadConnected()
        {
        }

        private void OnGamepadDisconnected()
        {
        }

        private void OnKeyboardUsed()
        {
        }

        private void OnMouseUsed()
        {
        }

        private void OnTouchUsed()
        {
        }

        private void SetActiveState()
        {
        }

        private void ClearActiveState()
        {
        }

        private void UpdatePromptLayout()
        {
        }

        private void UpdateTargetScale()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisableInput()
        {
        }

        private void ReleaseAction()
        {
            var pointer = new PointerEventData(EventSystem.current) { pointerPress = _target.gameObject };
            // Up and click share one event object whose pointerPress is the target, so click
            // handlers that compare against the pressed object see the target.
            ExecuteEvents.Execute(_target.gameObject, pointer, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(_target.gameObject, pointer, ExecuteEvents.pointerClickHandler);
        }

        private void PressAction()
        {
            // Only pointer-down is sent here; the matching click comes from ReleaseAction when the
            // input is let go.
            ExecuteEvents.Execute(_target.gameObject, new PointerEventData(EventSystem.current) { pointerPress = _target.gameObject }, ExecuteEvents.pointerDownHandler);
        }
    }
}
