/*
 * Lets a gamepad step a UI slider while that slider is the selected object, summing whichever of
 * the d-pad, triggers and shoulders are enabled. Releasing the input inside the dead zone resets
 * the timing so the next press steps at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace CombatMaster.View.Binders
{
    public class GamepadSliderBinder : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private float _maxDelayTime;
        [SerializeField] private float _minDelayTime;
        [SerializeField] private float _deadValue;
        [SerializeField] private bool _useDPad;
        [SerializeField] private bool _useTriggers;
        [SerializeField] private bool _useShoulders;

        private float _delayTimer = 0f;
        private float _currentDelay = 0f;

        /// <summary>
        /// A zero timer makes the first press step immediately, and repeats begin at the longest
        /// delay.
        /// </summary>
        private void OnEnable(){ _delayTimer = 0f; _currentDelay = _maxDelayTime; }

        private void OnDisable(){ _delayTimer = 0f; }

        private void Awake(){ if (_slider == null) _slider = GetComponent<Slider>(); }

        // While the slider is selected, the held direction steps its value: at once, then again after a delay that
        // shortens from the longest to the shortest as the direction stays held.
        private void Update()
        {
            var pad = Gamepad.current;
            if (pad == null || EventSystem.current == null || EventSystem.current.currentSelectedGameObject != _slider.gameObject)
                return;
            var direction = 0f;
            if (_useDPad) direction += pad.dpad.right.ReadValue() - pad.dpad.left.ReadValue();
            if (_useTriggers) direction += pad.rightTrigger.ReadValue() - pad.leftTrigger.ReadValue();
            if (_useShoulders) direction += pad.rightShoulder.ReadValue() - pad.leftShoulder.ReadValue();
            if (Mathf.Abs(direction) <= _deadValue)
            {
                OnEnable();
                return;
            }
            // Unscaled time keeps stepping working while time scale is zero.
            _delayTimer -= Time.unscaledDeltaTime;
            if (_delayTimer > 0f)
                return;
            // Whole-number sliders move by 1; others move by 5% of their range, so 0 to 10 moves
            // by 0.5.
            _slider.value += Mathf.Sign(direction) * (_slider.wholeNumbers ? 1f : (_slider.maxValue - _slider.minValue) * 0.05f);
            _delayTimer = _currentDelay;
            // With delays 0.4 and 0.05, repeats wait 0.4, 0.2, 0.1, then 0.05 onward.
            _currentDelay = Mathf.Max(_minDelayTime, _currentDelay * 0.5f);
        }
    }
}
