/*
 * Rotates an orbit transform around its local Y and Z axes from pointer drags and from the current
 * gamepad's right stick, and can also spin it at a constant rate when idle. The drag callbacks set
 * a shared flag, and while it is set the constant spin, the stick input and the timed turn in
 * StartAutoRotation all stop. The drag and stick paths share _currentYaw and _currentZaw. Each
 * call eases these values toward the scaled input, applies them as a yaw, and then applies a Z
 * tilt only while a _rangeZ check passes. Awake records the starting Euler angles so that
 * ResetRotationToDefault can restore them later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

namespace CombatMaster.View
{
    public class OrbitRotateDragPanel : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField] private Transform _orbitTransform;
        [SerializeField] private float _gamepadSensitivityYaw = 50f;
        [SerializeField] private float _gamepadSensitivityZaw = 50f;
        [SerializeField] private float _touchSensitivityYaw = 0.4f;
        [SerializeField] private float _touchSensitivityZaw = 0.4f;
        [SerializeField] private float _lerpSmooth = 10f;
        /// <summary>
        /// X is the lower tilt limit and Y the upper one, in degrees. They are compared against Z
        /// Euler angles, which are wrapped into 0 to 360.
        /// </summary>
        [SerializeField] private Vector2 _rangeZ = new Vector2(-65.0f, 65.0f);

        /// <summary>
        /// Nullable so that ResetRotationToDefault does nothing when no transform was assigned at
        /// Awake.
        /// </summary>
        private Vector3? _defaultRotation;
        private float _currentYaw;
        private float _currentZaw;
        private bool _isDragging;

        public Transform OrbitTransform { get => _orbitTransform; set => _orbitTransform = value; }

        public float AutoRotationSpeed { get; set; }

        public void ChangeRangeZ(float min, float max) 
        {
            _rangeZ = new Vector2(min, max);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _isDragging = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            float deltaX = eventData.delta.x;
            float deltaY = eventData.delta.y;

            // The lerp factor is _lerpSmooth times deltaTime. At 10 and 0.016 s this is 0.16, so
            // each call moves the value 16% of the way toward the scaled delta.
            _currentYaw = Mathf.Lerp(_currentYaw, deltaX * _touchSensitivityYaw, _lerpSmooth * Time.deltaTime);
            _currentZaw = Mathf.Lerp(_currentZaw, deltaY * _touchSensitivityZaw, _lerpSmooth * Time.deltaTime);

            _orbitTransform.localRotation *= Quaternion.Euler(0, -_currentYaw, 0);
            // With the default range, an upward drag tilts only while Z is at least 295 or at most
            // 180. For example, Z of 300 passes and Z of 290 is blocked.
            if (eventData.delta.y >= 0)
            {
                if (_orbitTransform.localRotation.eulerAngles.z >= 360.0f + _rangeZ.x || _orbitTransform.localRotation.eulerAngles.z <= 180.0f)
                    _orbitTransform.localRotation *= Quaternion.Euler(0, 0, -_currentZaw);
            }
            else
            {
                // With the default range, a downward drag tilts only while Z is at most 65 or at
                // least 180. For example, Z of 60 passes and Z of 70 is blocked.
                if (_orbitTransform.localRotation.eulerAngles.z <= _rangeZ.y % 360.0f || _orbitTransform.localRotation.eulerAngles.z >= 180.0f)
                _orbitTransform.localRotation *= Quaternion.Euler(0, 0, -_currentZaw);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _isDragging = false;
        }

        private void Awake()
        {
            // Stays null when no transform is assigned in the Inspector.
            _defaultRotation = _orbitTransform?.localEulerAngles;
        }

        public void ResetRotationToDefault()
        {
            if (_defaultRotation != null)
                _orbitTransform.localEulerAngles = _defaultRotation.Value;
        }

        private void Update()
        {
            // Runs before the gamepad check, so the idle spin also works when no gamepad is
            // connected.
            if (!_isDragging && AutoRotationSpeed != 0f)
                _orbitTransform.localRotation *= Quaternion.Euler(0, AutoRotationSpeed * Time.deltaTime, 0);
            if (Gamepad.current == null) return;
            if (_isDragging) return;
            
            float stickX = Gamepad.current.rightStick.x.ReadValue();
            float stickY = Gamepad.current.rightStick.y.ReadValue();

            // Dead zone: stick readings below 0.1 in magnitude count as zero.
            if (Mathf.Abs(stickX) < 0.1f) stickX = 0f;
            if (Mathf.Abs(stickY) < 0.1f) stickY = 0f;

            _currentYaw = Mathf.Lerp(_currentYaw, stickX * _gamepadSensitivityYaw, _lerpSmooth * Time.deltaTime);
            _currentZaw = Mathf.Lerp(_currentZaw, stickY * _gamepadSensitivityZaw, _lerpSmooth * Time.deltaTime);

            _orbitTransform.localRotation *= Quaternion.Euler(0, -_currentYaw, 0);
            // Uses the same Z gates as OnDrag, with the sign of the stick's Y value in place of
            // the drag delta.
            if (stickY >= 0)
            {
                if (_orbitTransform.localRotation.eulerAngles.z >= 360.0f + _rangeZ.x || _orbitTransform.localRotation.eulerAngles.z <= 180.0f)
                    _orbitTransform.localRotation *= Quaternion.Euler(0, 0, -_currentZaw);
            }
            else 
            {
                if (_orbitTransform.localRotation.eulerAngles.z <= _rangeZ.y % 360.0f || _orbitTransform.localRotation.eulerAngles.z >= 180.0f)
                    _orbitTransform.localRotation *= Quaternion.Euler(0, 0, -_currentZaw);
            }
        }

        public void SetYRotation(float y)
        {
            if (_orbitTransform != null)
            {
                var currentRot = _orbitTransform.localRotation.eulerAngles;
                _orbitTransform.localRotation = Quaternion.Euler(currentRot.x, y, currentRot.z);
            }
        }

        public void SetZRotation(float z)
        {
            if (_orbitTransform != null)
            {
                var currentRot = _orbitTransform.localRotation.eulerAngles;
                _orbitTransform.localRotation = Quaternion.Euler(currentRot.x, currentRot.y, z);
            }
        }

        /// <summary>
        /// The x argument becomes the Euler X angle and the y argument becomes the Euler Z angle,
        /// while the current Y angle is kept.
        /// </summary>
        private void SetRotation(float x, float y)
        {
            if (_orbitTransform != null)
            {
                var currentRot = _orbitTransform.localRotation.eulerAngles;
                _orbitTransform.localRotation = Quaternion.Euler(x, currentRot.y, y);
            }
        }
        public bool IsAutoRotating { get; private set; }
        /// <summary>
        /// DraggingX and DraggingY both report the single shared drag flag.
        /// </summary>
        public bool DraggingX => _isDragging;
        public bool DraggingY => _isDragging;
        public float DelayStart { get; set; }
        public float AutoRotationRange { get; set; }
        public float RotationDuration { get; set; }
        public float RotationSpeed { get; set; }
        public float RotationTo { get; set; }
        /// <summary>
        /// Turns the Y angle from its current value toward RotationTo over RotationDuration
        /// seconds. LerpAngle takes the shorter way around, and the loop waits one frame between
        /// steps. It ends early once a drag begins. If RotationDuration is zero or less, the loop
        /// does not run at all.
        /// </summary>
        public async Cysharp.Threading.Tasks.UniTask StartAutoRotation()
        {
            IsAutoRotating = true;
            var from = _orbitTransform.localEulerAngles.y;
            for (var t = 0f; t < RotationDuration && !_isDragging; t += Time.deltaTime)
            {
                SetYRotation(Mathf.LerpAngle(from, RotationTo, t / RotationDuration));
                await Cysharp.Threading.Tasks.UniTask.Yield();
            }
            IsAutoRotating = false;
        }
        /// <summary>
        /// Swaps the rotated transform, but the default rotation kept for ResetRotationToDefault is
        /// still the one captured in Awake.
        /// </summary>
        public void SetDragRotatable(Component target) => _orbitTransform = target.transform;
        public void SetScroll(UnityEngine.UI.ScrollRect scroll) { }
    }
}
