/*
 * Drives a Unity render camera every LateUpdate once the local player has spawned, which it learns
 * from a static spawn event it subscribes to while enabled. Each frame it picks one mode in
 * priority order: spectator, death, third person (while downed or grappling), body cam, or plain
 * follow. The chosen mode writes the shared _followPosition and the camera rotation. A
 * damage-shake jitter, whose radius a DOTween tween fades to zero, is then added before the
 * position and field of view are written to the camera.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class CameraController : MonoBehaviour
    {
        public static bool IsBRIntroPlaying;
        
        [Header("BRHelicopter")]
        [SerializeField] private float _angleOffset;
        [SerializeField] private float _distanceOffset;
        [SerializeField] private float _rotationSpectatorOffset;
        
        [SerializeField] private AnimationCurve _curveSpectator;
        [SerializeField] private float _speedSpectatorBack;
        [SerializeField] private Ease _tweenSpectatorBack;
        [SerializeField] private Vector2 _spectatorZoomMinMax;
        [SerializeField] private float _zoomSensitivity;
        
        private bool isAddInputBindings;
        private float _axisMouseScroll;
        private bool _isSpectatorBackPlaying;
        private Vector3 savePosSpectatorBack;
        private Quaternion _saveRotSpectatorBack;
        private Vector3 _spectatorOffset;
        private float _spectatorYaw;
        private float _spectatorPitch;
        private float _spectatorDistance;
        private TweenerCore<Vector3, Vector3, VectorOptions> _spectatorBackTween;
        private Vector3 _spectatorVelocity;
        private float _shakeStrength;
        private float _shakeDuration;

        private static readonly int PropertyIdFirst;
        private static readonly int PropertyIdSecond;
        private static readonly int PropertyIdThird;
        private static readonly int PropertyIdFourth;
        private static readonly int PropertyIdFifth;
        private static readonly int PropertyIdSixth;
        private static readonly int PropertyIdSeventh;

        [SerializeField] [Header("Base Settings")] private Camera _renderCamera;
        [SerializeField] private Volume _postProcessVolume;

        private Transform _cameraTransform;
        private Tweener _damageShakeTween;
        private PlayerRoot _playerRoot;
        private PlayerMobView _playerMobView;
        private float _currentFieldOfView;
        private int _spectatorTargetIndex;
        private int _moveSpeedIndex;
        private int _adsZoomIndex;
        private List<ScriptableRendererFeature> _rendererFeatures;
        private CustomBlitRenderFeature _radialBlurFeature;
        private BodyCamFX _bodyCamFx;
        private ScriptableRendererFeature _outlineFxFeature;
        private Vector2 _lookInput;
        private Vector2 _lookInputVelocity;
        private float _radialBlurAmount;

        [Header("Bodycam Settings")]
        [SerializeField] private float _bodyCamVerticalClampMult;
        [SerializeField] private float _bodyCamFieldOfView;
        [SerializeField] private float _bodyCamHandsFieldOfView;
        [SerializeField] private float _bodyCamClampMagnitude;
        [SerializeField] private float _bodyCamClampTime;
        [SerializeField] private float _bodyCamClampMaxSpeed;

        [Header("Bodycam Move Override Settings")]
        [SerializeField] private float _bodyCamMoveClampMagnitude;
        [SerializeField] private float _bodyCamMoveClampTime;
        [SerializeField] private float _bodyCamMoveClampMaxSpeed;

        [Header("Bodycam Ads Override Settings")]
        [SerializeField] private float _bodyCamAdsClampMagnitude_X1;
        [SerializeField] private float _bodyCamAdsClampMagnitude_X1_5;
        [SerializeField] private float _bodyCamAdsClampMagnitude_X2;
        [SerializeField] private float _bodyCamAdsClampMagnitude_X2_4;
        [SerializeField] private float _bodyCamAdsClampMagnitude_X3;
        [SerializeField] private float _bodyCamAdsClampMagnitude_X4;
        [SerializeField] private float _bodyCamAdsClampTime;
        [SerializeField] private float _bodyCamAdsClampMaxSpeed;
        [SerializeField] private Vector3 _bodyCamChestOffset;

        private bool _isBodyCamActive;
        private Vector3 _bodyCamOffset;
        private Vector3 _bodyCamOffsetVelocity;
        private ShootUseTypeInfoExt _shootUseTypeInfo;
        private float _currentClampMagnitude;
        private float _currentClampTime;
        private float _currentClampMaxSpeed;
        private Vector3 _followPosition;
        private Vector3 _followVelocity;
        private float _followDistance;
        private float _followDistanceVelocity;

        [Header("Spectator settings")]
        [SerializeField] private bool _spectatorMode;
        [SerializeField] private SpectatorModeType _spectatorModeType;
        [SerializeField] private float[] _moveSpeeds;
        [SerializeField] private Vector2 _rotateSpeedMinMax;
        [SerializeField] private float _defaultMoveSmoothValue;
        [SerializeField] private float _defaultRotSmoothValue;
        [SerializeField] private Vector2 _moveSmoothMinMax;

        private bool _isSpectatorInitialized;
        private float _spectatorMoveSpeed;
        private float _spectatorMoveSmooth;
        private float _spectatorRotSmooth;
        private SpectatorState _spectatorCurrentState;
        private SpectatorState _spectatorTargetState;

        [Header("Third Person Settings")]
        [SerializeField] private float _minDistanceToWall;
        [SerializeField] private float _speedLerp;
        [SerializeField] private Vector3 _offsetTps;
        [SerializeField] private Vector3 _offsetDeath;

        public void PlayNukeAnimation()
        {
        }

        private void SetSpectatorDefaultState()
        {
        }
        
        private void SetRotationInSpectatorMode(Transform objLookAt, 
            [System.Runtime.InteropServices.Optional] Transform targetPlayer)
        {
        }

        /// <summary>
        /// Stores the raw index; UpdateSpectator wraps it by the number of living players on each
        /// use, so it can point at a valid player even after players die.
        /// </summary>
        private void SelectSpectatorTarget(int index)
        {
            _spectatorTargetIndex = index;
        }

        private void UpdateSpectator()
        {
            // Rescans the scene every frame and keeps only living players, so the target list
            // shrinks as players die. With no one alive, the camera keeps its previous position
            // and rotation.
            var players = FindObjectsOfType<PlayerRoot>().Where(p => !p.IsDead).ToArray();
            if (players.Length == 0)
                return;
            // Example: index 5 with 3 living players selects players[2].
            var target = players[_spectatorTargetIndex % players.Length].LockRoot;
            // Puts the camera _spectatorDistance units behind the target along its forward axis,
            // then aims it back at the target.
            _followPosition = target.position - target.forward * _spectatorDistance;
            _cameraTransform.rotation = Quaternion.LookRotation(target.position - _followPosition);
        }

        private void HandleSpectatorInput()
        {
        }

        private void SelectMoveSpeed(int index)
        {
        }

        private void SetDefaultStateSpectatorStates()
        {
        }

        /// <summary>
        /// Subscribes here and unsubscribes in OnDisable, so a disabled or destroyed controller is
        /// not called by the static spawn event.
        /// </summary>
        private void OnEnable()
        {
            PlayerRoot.LocalPlayerSpawned += OnLocalPlayerSpawned;
        }

        /// <summary>
        /// Caches the spawned player's root and view and sets IsInitialized, which LateUpdate waits
        /// for. A later spawn replaces both references.
        /// </summary>
        private void OnLocalPlayerSpawned(PlayerRoot player)
        {
            _playerRoot = player;
            _playerMobView = player.MobView;
            IsInitialized = true;
        }

        private void InitializeRendererFeatures()
        {
        }

        public void SetSpectatorMode(bool state)
        {
            // Every call resets the spectator distance to the minimum zoom (x of
            // _spectatorZoomMinMax), whether spectating is being turned on or off.
            _spectatorMode = state;
            _spectatorDistance = _spectatorZoomMinMax.x;
        }

        private void CollectRendererFeatures(UniversalRenderPipelineAsset pipelineAsset)
        {
        }

        public bool GetIsInitialized()
        {
            return IsInitialized;
        }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Spectator mode returns before touching _playerRoot, so it does not rely on the cached
        /// player. Otherwise the branches decide priority: death beats third person, which beats
        /// body cam, which beats plain follow.
        /// </summary>
        private void UpdateCameraState()
        {
            if (_spectatorMode)
            {
                UpdateSpectator();
                return;
            }
            // Recomputed every frame, so IsThirdPerson is true exactly while the player is downed
            // or grappling and drops back automatically afterwards.
            SetThirdPersonState(_playerRoot.IsDowned || _playerRoot.IsGrappling);
            if (_playerRoot.IsDead)
                UpdateDeathCamera();
            else if (IsThirdPerson)
                UpdateThirdPerson();
            else if (_isBodyCamActive)
                UpdateBodyCam();
            else
                UpdateFollowTarget();
        }

        private void UpdateDamageShake()
        {
            // Adds a random point within a sphere of radius _shakeStrength. When the mode update
            // has just rewritten _followPosition, this acts as a one-frame offset rather than
            // accumulated drift. At zero strength it adds nothing.
            _followPosition += Random.insideUnitSphere * _shakeStrength;
        }

        /// <summary>
        /// LateUpdate runs after the frame's Update calls, so the camera reads player transforms
        /// after they have moved this frame.
        /// </summary>
        private void LateUpdate()
        {
            if (!IsInitialized)
                return;
            // The order matters: the mode sets the base position, the shake offsets it, and only
            // then is the result pushed to the camera and CameraPosition.
            UpdateCameraState();
            UpdateDamageShake();
            ApplyCameraTransform();
            // The field of view is written every frame, so any outside change to the camera's
            // field of view is overwritten. Body cam uses its own value; other modes use the value
            // captured in Awake.
            ApplyFieldOfView(_isBodyCamActive ? _bodyCamFieldOfView : _currentFieldOfView);
        }

        private void UpdateFollowTarget()
        {
            // Places the camera exactly on LockRoot and copies its rotation, with no offset or
            // smoothing.
            _followPosition = _playerRoot.LockRoot.position;
            _cameraTransform.rotation = _playerRoot.LockRoot.rotation;
        }

        private Vector3 CalculateFollowPosition() { return default; }

        public Camera CameraViewCamera => _renderCamera;

        private void UpdateFollowDeath() {}

        public void SetBodyCamMode(bool state)
        {
            _isBodyCamActive = state;
        }

        private float GetBodyCamClampMagnitude() { return default; }

        private float GetAdsClampMagnitude() { return default; }

        public Vector3 CameraPosition { get; private set; }

        private void UpdateBodyCam()
        {
            // The chest offset is rotated by LockRoot, so it stays fixed relative to the player's
            // facing rather than to world axes.
            _followPosition = _playerMobView.ChestTransform.position + _playerRoot.LockRoot.rotation * _bodyCamChestOffset;
            _cameraTransform.rotation = _playerRoot.LockRoot.rotation;
        }

        public void SetActiveStateOutlineFxFeature(bool state) {}

        private void SetFieldOfView(float value) { }

        private void OnSpectatorBackComplete() {}

        private void UpdatePostProcess() {}

        private void OnDisable()
        {
            PlayerRoot.LocalPlayerSpawned -= OnLocalPlayerSpawned;
        }

        private void OnDestroy()
        {
            // Kills the shake tween so it stops writing into this component's field after
            // destruction.
            StopDamageShake();
        }

        private void Awake()
        {
            // Must run before the first LateUpdate, because every camera update writes through
            // _cameraTransform.
            _cameraTransform = _renderCamera.transform;
            // The camera's initial field of view becomes the value used outside body cam.
            _currentFieldOfView = _renderCamera.fieldOfView;
        }

        public void PlayDamageShakeAnimation(float strength, float duration)
        {
            // Kills any running shake first, so two tweens never fight over _shakeStrength and a
            // new hit restarts the fade.
            StopDamageShake();
            _shakeStrength = strength;
            _shakeDuration = duration;
            // Fades the jitter radius from strength to 0 over duration seconds. Example: strength
            // 0.2 and duration 0.5 jitter by up to 0.2 units at once, and by none after half a
            // second.
            _damageShakeTween = DOTween.To(() => _shakeStrength, value => _shakeStrength = value, 0f, duration);
        }

        private void StopDamageShake()
        {
            // The null-conditional covers the case where no shake has started yet. Zeroing the
            // strength removes any leftover jitter at once.
            _damageShakeTween?.Kill();
            _shakeStrength = 0f;
        }

        public Vector3 GetCameraPosition()
        {
            // Returns the last position written by ApplyCameraTransform, so it includes that
            // frame's shake offset.
            return CameraPosition;
        }

        public void SetActiveStateRadialBlurFeature(bool state) {}

        private void SetAdsZoomIndex(int index) {}

        private void ApplyFieldOfView(float value)
        {
            _renderCamera.fieldOfView = value;
        }

        private Vector3 GetBodyCamChestPosition() { return default; }

        public void SetActiveStateBodyCamFxFeature(bool state) {}

        private void OnBodyCamEnabled() {}

        private void UpdateBodyCamClamp() {}

        private void OnBodyCamDisabled() {}

        private void ResetBodyCamClamp() {}

        private void InitializeSpectator() {}

        private void SetSpectatorModeType(int modeIndex) {}

        private void SetSpectatorPosition(Vector3 position) {}

        private void UpdateSpectatorMovement() {}

        private void UpdateSpectatorRotation() {}

        public void SetSpectatorMoveSmooth(float value) {}

        private void UpdateSpectatorZoom() {}

        private void UpdateSpectatorBack() {}

        public void SetRadialBlurAmount(float amount) {}

        private Vector2 GetRotateSpeed() { return default; }

        private void UpdateThirdPerson()
        {
            // _offsetTps is expressed in LockRoot's local axes. For example, (0.5, 1.5, -3) places
            // the camera right of, above and behind the player whichever way they face.
            _followPosition = _playerRoot.LockRoot.position + _playerRoot.LockRoot.rotation * _offsetTps;
            _cameraTransform.rotation = _playerRoot.LockRoot.rotation;
            // Must run after the position is set, because it shortens the offset just computed.
            UpdateWallCollision();
        }

        private void UpdateDeathCamera()
        {
            // _offsetDeath is added in world space, unrotated, so the death view keeps the same
            // world direction whichever way the body faced.
            _followPosition = _playerRoot.transform.position + _offsetDeath;
            // Aims from the camera position toward the player's transform, so the body stays
            // centered.
            _cameraTransform.rotation = Quaternion.LookRotation(_playerRoot.transform.position - _followPosition);
        }

        private void UpdateWallCollision()
        {
            var pivot = _playerRoot.LockRoot.position;
            var offset = _followPosition - pivot;
            // Casts from the pivot toward the camera, only as far as the camera. A hit pulls the
            // camera in to _minDistanceToWall short of the surface, never past the pivot. Example:
            // offset 3, hit at 2 and margin 0.3 put it 1.7 from the pivot. A hit at 0.2 clamps to
            // 0.
            if (Physics.Raycast(new Ray(pivot, offset), out var hit, offset.magnitude))
                _followPosition = pivot + offset.normalized * Mathf.Max(0f, hit.distance - _minDistanceToWall);
        }

        private void ChangeSpectatorModeType(int direction) {}

        public bool IsThirdPerson { get; private set; }

        private void SetThirdPersonState(bool state)
        {
            IsThirdPerson = state;
        }

        private void UpdateThirdPersonPosition() {}

        private float GetCurrentClampMagnitude() { return default; }

        public bool GetIsThirdPerson()
        {
            return IsThirdPerson;
        }

        private void UpdateDeathPosition() {}

        private void ApplyCameraTransform()
        {
            // CameraPosition mirrors the final position, so readers get the same value the camera
            // uses.
            _cameraTransform.position = _followPosition;
            CameraPosition = _followPosition;
        }

        private struct SpectatorState
        {
            public Vector3 Position;
            public Vector3 EulerAngles;
            public float Distance;
            private Vector3 _velocity;

            public void Reset() {}
            public void Apply() {}
            public void Refresh() {}
            public void Clamp() {}
            public void Normalize() {}
            public void Snap() {}
            public void Smooth() {}
            public void SmoothPosition() {}
            public void SmoothRotation() {}
            public void SmoothDistance() {}
            public void ClampPosition() {}
            public void ClampRotation() {}
            public void ClampDistance() {}
            public void ResetPosition() {}
            public void ResetRotation() {}
            public void ResetDistance() {}
            public void ResetVelocity() {}
            public void ApplyPosition() {}
            public void ApplyRotation() {}
            public void ApplyDistance() {}
            public void UpdatePosition() {}
            public void UpdateRotation() {}
            public void UpdateDistance() {}
            public void UpdateVelocity() {}
            public void Stop() {}
            public void Begin() {}
            public void End() {}
            public void Validate() {}
            public void Recalculate() {}
        }

        private enum SpectatorModeType
        {
            Free = 0,
            LookWeapon = 1,
            LookMuzzlePoint = 2,
            LookHead = 3,
            LookChest = 4,
            LookKnee = 5,
            /// <summary>
            /// Count is 6, one past the last mode and equal to the number of modes listed above it.
            /// </summary>
            Count = 6,
        }
    }
}
