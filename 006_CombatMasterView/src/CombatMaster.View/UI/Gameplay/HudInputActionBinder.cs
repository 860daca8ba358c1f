using CombatMaster.View.Binders;
using CombatMaster.View.Input;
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
        private bool? _lastInputHover;

        private void CacheComponents()
        {
        }

        private void RefreshPrompt()
        {
        }

        private void RefreshPromptText()
        {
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
        }

        private void PressAction()
        {
        }
    }
}
