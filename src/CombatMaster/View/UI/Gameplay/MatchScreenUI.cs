/*
 * Runs the local player's in-match HUD: fading damage and armor-break overlays, a health vignette,
 * hit-confirm and end-of-round sounds, a respawn timer and a nuke countdown, plus bindable
 * properties that expose match state to the UI. Awake subscribes to local-player spawns and also
 * attaches to a player that already exists. Bolt global events record timestamps or start effects.
 * Each Update compares those timestamps, and the previous frame's armor and time left, against the
 * current frame, then calls RefreshAll to push bound values.
 */
using Telnovik.Audio;
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.Binders;
using CombatMaster.Battle;
using CombatMaster.GDI;
using CombatMaster.GDI.BattlePerkExtensionInfos;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View.UI.Gameplay
{
	public class MatchScreenUI : ABoltPropertyBindableBehaviour
	{
		/// <summary>
		/// MatchStateIndicator yields None, WaitForPlayers, CountDown or GameLoop.
		/// </summary>
		private enum MatchState : int
		{
			None = 0,
			WaitForPlayers = 1,
			CountDown = 2,
			GameLoop = 3,
			AfterIntro = 4
		}

		[SerializeField]
		private DamageIndicator _damageIndicator;

		[SerializeField]
		private CountdownTimer _respawnTimer;

		[SerializeField]
		private CanvasGroup _damageOverlay;

		[SerializeField]
		private CanvasGroup _damageVignette;

		[SerializeField]
		private CanvasGroup _armorDestroy;

		[SerializeField]
		private GameObject _gasMaskOverlay;

		[SerializeField]
		private AudioItem _hitConfirm;

		[SerializeField]
		private AudioItem _10SecondsToEnd;

		[SerializeField]
		private AudioItem _nukeInBoundSound;

		[SerializeField]
		private NukeScreen _nukeScreen;

		private PlayerRoot _player;

		private int _lastHealth;

		private int _lastArmor;

		/// <summary>
		/// Time.time of the last hit on the local player; the damage overlay fades linearly over
		/// the following second.
		/// </summary>
		private float _damageOverlayTime;

		private bool _armorDestroyed;

		private float _damageVignetteTime;

		/// <summary>
		/// Time.time at which armor went from positive to zero or below; the armor-break panel
		/// shows for one second after it.
		/// </summary>
		private float _armorDestroyTime;

		private float _gasMaskTime;

		/// <summary>
		/// Time.time at which the announced nuke detonates; -1 means none is pending.
		/// </summary>
		private float _nukeTime = -1f;

		/// <summary>
		/// Previous frame's round time left, kept so the ten-second warning plays only when that
		/// mark is crossed.
		/// </summary>
		private float _lastTimeLeft;

		/// <summary>
		/// Read from the Bolt session token on each access, so it is null when there is no token or
		/// it is another type.
		/// </summary>
		private IBaseGameModeState State => BoltNetwork.SessionToken as IBaseGameModeState;

		private void OnLocalPlayerAttached(PlayerRoot player)
		{
			_player = player;
			// Seeding from the new player stops the first Update from comparing against the
			// previous player's armor, which could falsely flash the armor-break panel.
			_lastHealth = player.Health.Current;
			_lastArmor = player.ArmorManager.Current;
			if (_nukeScreen != null)
				_nukeScreen.gameObject.SetActive(false); // a player who spawns is not under the last nuke
		}

		private MatchState GetMatchState()
		{
			return MatchState.None;
		}

		public override void OnEvent(UseBattlePerkGlobalEvent evnt)
		{
			// Unknown perk ids and perks without a nuke extension fall through the
			// null-propagating pattern and return here.
			if (GameBins.Entities.Get<BattlePerkInfo>(evnt.Perk)?.BattlePerksInfoExt is not NukeBattlePerkInfoExt nuke)
				return;
			// Example: TimeToExplosion 30 at Time.time 100 gives 130, and NukeInboard stays true
			// until then.
			_nukeTime = Time.time + nuke.TimeToExplosion;
			if (_nukeInBoundSound)
				_nukeInBoundSound.PlayOneShot();
			RefreshAll();
		}

		private void Awake()
		{
			PlayerRoot.LocalPlayerSpawned += OnLocalPlayerAttached;
			// Covers a player that spawned before this component woke, whose spawn event has
			// already fired.
			var player = PlayerServer.GetMyPlayerInstance();
			if (player != null)
				OnLocalPlayerAttached(player);
		}

		private string GetTimeLeftFormatted()
		{
			return null;
		}

		private void OnDestroy()
		{
			PlayerRoot.LocalPlayerSpawned -= OnLocalPlayerAttached;
		}

		private void Update()
		{
			if (_player != null)
			{
				// Fires only on the transition, so 20 to 0 stamps the time and 0 to 0 does not; it
				// must run before _lastArmor is overwritten.
				if (_lastArmor > 0 && _player.ArmorManager.Current <= 0)
					_armorDestroyTime = Time.time;
				_lastHealth = _player.Health.Current;
				_lastArmor = _player.ArmorManager.Current;
				// Example: a hit at 10.0 and a frame at 10.25 give an overlay alpha of 0.75, and
				// from 11.0 it is hidden.
				SetDamageOverlayVisible(Time.time - _damageOverlayTime < 1f);
				if (_damageVignette != null)
					_damageVignette.alpha = _player.IsDead ? 0f : 1f - _player.Health.GetHealthPercent();
				SetArmorDestroyVisible(Time.time - _armorDestroyTime < 1f);
			}
			// Outside BattlePlay the time left counts as zero, so phase changes cannot trigger the
			// warning.
			var timeLeft = State != null && State.Phase == RoundPhase.BattlePlay ? State.TimeLeft : 0f;
			// Example: 10.02 last frame and 9.99 now plays the sound; a jump from 11 to 0 does
			// not, because zero is excluded.
			if (_lastTimeLeft > 10f && timeLeft <= 10f && timeLeft > 0f && _10SecondsToEnd)
				_10SecondsToEnd.PlayOneShot();
			_lastTimeLeft = timeLeft;
			// Resetting to -1 once the countdown has passed makes Show run only once per nuke.
			if (_nukeTime > 0f && !NukeInboard)
			{
				_nukeTime = -1f;
				if (_nukeScreen != null)
					_nukeScreen.Show();
			}
			RefreshAll();
		}

		[Bindable]
		private int GasMaskDamage
		{
			get
			{
				return 0;
			}
		}

		private void SetGasMaskOverlayVisible(bool visible)
		{
		}

		private void UpdateDamageOverlay()
		{
		}

		private void UpdateDamageVignette()
		{
		}

		[Bindable]
		private float WarmUpTimeLeft
		{
			get
			{
				return State?.WarmUpTimeLeft ?? 0f;
			}
		}

		private void OnLocalPlayerDetached(PlayerRoot player)
		{
		}

		[Bindable]
		private MatchState MatchStateIndicator
		{
			get
			{
				// Arms are tested in order, so Prepare with warm-up time left wins over plain
				// Prepare, and any other non-Done phase maps to GameLoop.
				return State switch
				{
					null => MatchState.None,
					{ Phase: RoundPhase.Prepare, WarmUpTimeLeft: > 0f } => MatchState.CountDown,
					{ Phase: RoundPhase.Prepare } => MatchState.WaitForPlayers,
					{ Phase: RoundPhase.Done } => MatchState.None,
					_ => MatchState.GameLoop
				};
			}
		}

		[Bindable]
		private string NukeTimeLeftFormatted
		{
			get
			{
				// Example: 75.4 seconds remaining formats as "01:15"; null when no nuke is
				// pending.
				return NukeInboard ? System.TimeSpan.FromSeconds(_nukeTime - Time.time).ToString(@"mm\:ss") : null;
			}
		}

		private void UpdateArmorDestroy()
		{
		}

		public override void OnEvent(MakeDamageGlobalEvent evnt)
		{
			if (_player == null)
				return;
			// Hits on the local player stamp the overlay, and hits it deals play the hit confirm.
			if (evnt.Target == _player.entity.NetworkId)
			{
				_damageOverlayTime = Time.time;
				var attacker = BoltNetwork.FindEntity(evnt.Attacker);
				// If the attacker entity is not found locally, no direction is shown, but the
				// overlay was already stamped.
				if (_damageIndicator != null && attacker != null)
					_damageIndicator.Show(_player.transform, attacker.transform.position);
				// The respawn countdown starts only for a kill under a rule set that allows
				// respawning.
				if (evnt.IsKill && _player.RuleSet.CanRespawn && _respawnTimer != null)
					_respawnTimer.Run(_player.RuleSet.RespawnDelay);
			}
			else if (evnt.Attacker == _player.entity.NetworkId)
				ShowHitConfirm();
		}

		private int GetMinutesLeft()
		{
			return 0;
		}

		private MatchState GetCurrentMatchState()
		{
			return MatchState.None;
		}

		[Bindable]
		private bool ShowBadPingOverlay
		{
			get
			{
				return false;
			}
		}

		private float GetWarmUpTime()
		{
			return 0f;
		}

		private int GetSecondsLeft()
		{
			return 0;
		}

		private float GetNukeTime()
		{
			return 0f;
		}

		private bool GetNukeInbound()
		{
			return false;
		}

		private void PlayTenSecondsWarning()
		{
		}

		private void PlayNukeInboundSound()
		{
		}

		[Bindable]
		private bool NukeInboard
		{
			get
			{
				// The -1 sentinel and any passed detonation time both read as false.
				return _nukeTime > Time.time;
			}
		}

		[Bindable]
		private bool IsBRMode
		{
			get
			{
				return State != null && State.Mode == Quadania.GameMode.BattleRoyale;
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
		}

		private float GetDamageOverlayAlpha()
		{
			return 0f;
		}

		private void ShowArmorDestroyed()
		{
		}

		private void ShowHitConfirm()
		{
			if (_hitConfirm)
				_hitConfirm.PlayOneShot();
		}

		private MatchState GetWarmUpState()
		{
			return MatchState.None;
		}

		private void RefreshBindings()
		{
		}

		private bool IsGasMaskActive()
		{
			return false;
		}

		public MatchScreenUI()
		{
		}

		private void SubscribeToPlayer()
		{
		}

		private bool IsBattleRoyal()
		{
			return false;
		}

		private void SetDamageOverlayVisible(bool visible)
		{
			if (_damageOverlay != null)
				_damageOverlay.alpha = visible ? 1f - (Time.time - _damageOverlayTime) : 0f;
		}

		private void UnsubscribeFromPlayer()
		{
		}

		private void SetArmorDestroyVisible(bool visible)
		{
			// Unlike the damage overlay, the armor panel stays fully opaque for its whole second,
			// then cuts out.
			if (_armorDestroy != null)
				_armorDestroy.alpha = visible ? 1f : 0f;
		}
	}
}
