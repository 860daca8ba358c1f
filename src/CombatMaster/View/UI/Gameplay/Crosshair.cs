/*
 * Draws the local player's gameplay crosshair: a base reticle that fades in and out with the
 * player's alive state and eases back toward a default size, plus a hitmarker that appears when
 * that player damages someone else. All state sits in private fields behind bindable properties.
 * Each Update, and each damage event that passes the filter, changes those fields and then calls
 * RefreshAll. OnUpdateMyPlayerInstance must supply the player first; until then hits are ignored,
 * alpha drifts to zero and auto-fire reports blocked.
 */
using Telnovik.Binding;
using Telnovik.Audio;
using UnityEngine;
using UnityEngine.UI;
using System;
using CombatMaster.Client;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using CombatMaster.Battle;
using Telnovik.Utils;
using CombatMaster.Battle.Gameplay.Player;
using TMPro;
using Telnovik.AssetBundles;
using CombatMaster.View.Binders;

namespace CombatMaster.View.UI.Gameplay
{
    public class Crosshair : ABoltPropertyBindableBehaviour
    {
		/// <summary>
		/// Bit flags, so the hitmarker bit can be set and cleared without touching Ordinary; the
		/// composite names only label combinations.
		/// </summary>
		[Flags]
		enum CrosshairKind
		{
			Ordinary = 1 << 0, 
			Dot = 1 << 1,
			Hitmarker = 1 << 2,
			AutoFireMarker = 1 << 3,

			OrdinaryDot = Ordinary | Dot,
			HitmarkerDot = Hitmarker | Dot,
			CloseAttackHitmarker = Hitmarker | AutoFireMarker,
			CloseAttackHitmarkerDot = Hitmarker | AutoFireMarker | Dot,
		}
		[Header("Crosshair settings")]
		[SerializeField]
		private float _crosshairDefaultSize = 50f;
        [SerializeField]
        private float _crosshairDecreaseSpeedDefault = 5f;
        [SerializeField]
        private float _crosshairDecreaseSpeedWhenUse = 0.25f;
        /// <summary>
        /// Seconds for a full fade, since alpha steps by deltaTime divided by this value: at 0.1 it
        /// goes from 0 to 1 in 0.1 s.
        /// </summary>
        [SerializeField]
        private float _crosshairDisappearanceSpeed = 0.1f;

		[Header("HitMarker settings")]
		[SerializeField]
		private int _hitMarkerDefaultSize = 20;
		[SerializeField]
		private float _hitMarkerDisappearanceSpeed = 0.4f;
		[SerializeField]
		private float _hitMarkerDecreaseSpeed = 1f;
		[SerializeField]
		private float _hitMarkerOffsetAngleRotation = 1.5f;
		/// <summary>
		/// The hitmarker stays fully opaque for this delay, then fades over
		/// _hitMarkerDisappearanceSpeed seconds; with defaults it is gone 0.6 s after the hit.
		/// </summary>
		[SerializeField]
		private float _hitMarkerDisappearanceDelay = 0.2f;
		[SerializeField]
		private Color _hitMarkerKillColor = new Color(158f/255f,39f/255f,33f/255f,1f);
		[Header("Auto Fire Settings")]
		[SerializeField]
		private Telnovik.Utils.RangeInt _minMaxAutoFireMarker = new Telnovik.Utils.RangeInt(28, 110);
		[SerializeField]
		private Gradient _gradientAutoFire = new Gradient();
		[SerializeField]
		private Color _autoFireReadyColor;

		private CrosshairKind _crosshairType;
		private Vector2 _crosshairSize;
		private float _crosshairAlpha;
		private bool _isEnableDot;
		private Color _hitMarkerColor = Color.white;
		private Color _headShootHitMarkerColor = Color.white;
		private Vector2 _hitMarkerSize;
		private Vector3 _hitMarkerPosition;
		private Quaternion _hitMarkerRotation = Quaternion.identity;
		/// <summary>
		/// -1 until the first hit; it is read only while the Hitmarker bit is set, and OnEvent sets
		/// both together.
		/// </summary>
		private float _hitMarkerTime = -1;
		private float _autoFireProgress;

		private PlayerRoot _playerRoot;
		private RectTransform _autoFireMarkerRect;

		[Bindable]
		private CrosshairKind CrosshairType { get => _crosshairType; set => _crosshairType = value; }
		[Bindable] 
		private Vector2 CrosshairSize { 
			get => _crosshairSize;
			set => _crosshairSize = value;
		}
        [Bindable]
        private float CrosshairAlpha
		{
			get 
			{
				return _crosshairAlpha;
			}
			set
			{
                _crosshairAlpha = value;
            }
        }
		[Bindable]
		private bool IsEnableDot
		{
			get 
			{
				return _isEnableDot;
			}
			set
			{
				_isEnableDot = value;
			}
		}
		[Bindable]
		private Color HitMarkerColor { get => _hitMarkerColor; set => _hitMarkerColor = value; }
		[Bindable]
		private Color HeadShootHitMarkerColor { get => _headShootHitMarkerColor; set => _headShootHitMarkerColor = value; }
		[Bindable]
		private Vector2 HitMarkerSize { get => _hitMarkerSize; set => _hitMarkerSize = value; }
		[Bindable]
		private Vector3 HitMarkerPosition { get => _hitMarkerPosition; set => _hitMarkerPosition = value; }
		[Bindable]
		private Quaternion HitMarkerRotation { get => _hitMarkerRotation; set => _hitMarkerRotation = value; }
		/// <summary>
		/// These derived values are computed again on every read, so no code has to keep them in
		/// sync.
		/// </summary>
		[Bindable]
		private bool ShowAutoFireMarker => (_crosshairType & CrosshairKind.AutoFireMarker) != 0;
		[Bindable]
		private Vector2 AutoFireSize => _autoFireMarkerRect.sizeDelta;
		[Bindable]
		private bool IsAutoFireReady => _autoFireProgress >= 1f;
		[Bindable]
		private bool IsAutoFireBlocked => _playerRoot == null;
		/// <summary>
		/// Full progress switches to the ready color; below that, the gradient is sampled at the
		/// progress value.
		/// </summary>
		[Bindable]
		private Color AutoFireMarkerColor => IsAutoFireReady ? _autoFireReadyColor : _gradientAutoFire.Evaluate(_autoFireProgress);

		/// <summary>
		/// Starting as plain Ordinary means no hitmarker bit is set before the first hit.
		/// </summary>
		private void Awake()
		{
			IsEnableDot = false;
			CrosshairType = CrosshairKind.Ordinary;
		}
        public void OnUpdateMyPlayerInstance(CombatMaster.Battle.Gameplay.Player.PlayerRoot playerRoot)
        {
            _playerRoot = playerRoot;
        }
        public override void OnEvent(global::Photon.Bolt.MakeDamageGlobalEvent evnt)
        {
            // Skips self-damage and any hit whose attacker is not the local player's entity.
            if (_playerRoot == null || evnt.Attacker != _playerRoot.entity.NetworkId || evnt.Target == evnt.Attacker)
                return;
            // OR keeps any existing bits; a repeated hit just restarts the size, color and timer.
            CrosshairType |= CrosshairKind.Hitmarker;
            HitMarkerColor = evnt.IsKill ? _hitMarkerKillColor : Color.white;
            HitMarkerSize = new Vector2(_hitMarkerDefaultSize, _hitMarkerDefaultSize);
            // A random tilt within ±_hitMarkerOffsetAngleRotation degrees (±1.5 by default) makes
            // consecutive hits look different.
            HitMarkerRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-_hitMarkerOffsetAngleRotation, _hitMarkerOffsetAngleRotation));
            _hitMarkerTime = Time.time;
            RefreshAll();
        }
        private void Update()
        {
            var shown = _playerRoot != null && !_playerRoot.IsDead;
            // If the player is missing or dead, the target is 0 and the crosshair fades out.
            CrosshairAlpha = Mathf.MoveTowards(CrosshairAlpha, shown ? 1f : 0f, Time.deltaTime / _crosshairDisappearanceSpeed);
            var speed = _playerRoot != null && _playerRoot.PlayerInput.IsShooting ? _crosshairDecreaseSpeedWhenUse : _crosshairDecreaseSpeedDefault;
            // Lerp closes a fraction of the remaining gap each frame: at 60 fps that is about 8%
            // with the default speed and about 0.4% while shooting, so size recovers far more
            // slowly during fire.
            CrosshairSize = Vector2.Lerp(CrosshairSize, new Vector2(_crosshairDefaultSize, _crosshairDefaultSize), Time.deltaTime * speed);
            if ((CrosshairType & CrosshairKind.Hitmarker) != 0)
            {
                var age = Time.time - _hitMarkerTime;
                // The shrink fraction is capped at 1 so a long frame cannot drive the size
                // negative.
                HitMarkerSize -= HitMarkerSize * Mathf.Min(1f, _hitMarkerDecreaseSpeed * Time.deltaTime);
                // RGB is kept, so the kill color survives the fade; at age 0.4 s the alpha is 1 -
                // (0.4 - 0.2) / 0.4 = 0.5.
                HitMarkerColor = new Color(HitMarkerColor.r, HitMarkerColor.g, HitMarkerColor.b, 1f - Mathf.Clamp01((age - _hitMarkerDisappearanceDelay) / _hitMarkerDisappearanceSpeed));
                if (age >= _hitMarkerDisappearanceDelay + _hitMarkerDisappearanceSpeed)
                    CrosshairType &= ~CrosshairKind.Hitmarker;
            }
            RefreshAll();
        }
    }
}
