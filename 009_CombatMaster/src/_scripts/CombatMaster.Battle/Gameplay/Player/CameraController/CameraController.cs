using System.Collections.Generic;
using CombatMaster.GDI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace CombatMaster.Battle.Gameplay.Player.CameraController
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

        private void SelectSpectatorTarget(int index)
        {
        }

        private void UpdateSpectator()
        {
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

        private void OnEnable()
        {
        }

        private void InitializeRendererFeatures()
        {
        }

        public void SetSpectatorMode(bool state)
        {
        }

        private void CollectRendererFeatures(UniversalRenderPipelineAsset pipelineAsset)
        {
        }

        public bool GetIsInitialized() { return default; }

        public bool IsInitialized { get; private set; }

        private void UpdateCameraState() {}

        private void UpdateDamageShake() {}

        private void LateUpdate()
        {
        }

        private void UpdateFollowTarget() {}

        private Vector3 CalculateFollowPosition() { return default; }

        public Camera CameraViewCamera => _renderCamera;

        private void UpdateFollowDeath() {}

        public void SetBodyCamMode(bool state) {}

        private float GetBodyCamClampMagnitude() { return default; }

        private float GetAdsClampMagnitude() { return default; }

        public Vector3 CameraPosition { get; }

        private void UpdateBodyCam() {}

        public void SetActiveStateOutlineFxFeature(bool state) {}

        private void SetFieldOfView(float value) { }

        private void OnSpectatorBackComplete() {}

        private void UpdatePostProcess() {}

        private void OnDisable()
        {
        }

        private void OnDestroy()
        {
        }

        private void Awake()
        {
        }

        public void PlayDamageShakeAnimation(float strength, float duration) {}

        private void StopDamageShake() { }

        public Vector3 GetCameraPosition() { return default; }

        public void SetActiveStateRadialBlurFeature(bool state) {}

        private void SetAdsZoomIndex(int index) {}

        private void ApplyFieldOfView(float value) {}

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

        private void UpdateThirdPerson() {}

        private void UpdateDeathCamera() {}

        private void UpdateWallCollision() {}

        private void ChangeSpectatorModeType(int direction) {}

        public bool IsThirdPerson { get; }

        private void SetThirdPersonState(bool state) {}

        private void UpdateThirdPersonPosition() {}

        private float GetCurrentClampMagnitude() { return default; }

        public bool GetIsThirdPerson() { return default; }

        private void UpdateDeathPosition() {}

        private void ApplyCameraTransform() {}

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
            Count = 6,
        }
    }
}
