using Telnovik.Audio;
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.Binders;

namespace CombatMaster.View.UI.Gameplay
{
	public class MatchScreenUI : ABoltPropertyBindableBehaviour
	{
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

		private PlayerRoot _player;

		private int _lastHealth;

		private int _lastArmor;

		private float _damageOverlayTime;

		private bool _armorDestroyed;

		private float _damageVignetteTime;

		private float _armorDestroyTime;

		private float _gasMaskTime;

		private void OnLocalPlayerAttached(PlayerRoot player)
		{
		}

		private MatchState GetMatchState()
		{
			return MatchState.None;
		}

		public override void OnEvent(UseBattlePerkGlobalEvent evnt)
		{
		}

		private void Awake()
		{
		}

		private string GetTimeLeftFormatted()
		{
			return null;
		}

		private void OnDestroy()
		{
		}

		private void Update()
		{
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
				return 0f;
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
				return MatchState.None;
			}
		}

		[Bindable]
		private string NukeTimeLeftFormatted
		{
			get
			{
				return null;
			}
		}

		private void UpdateArmorDestroy()
		{
		}

		public override void OnEvent(MakeDamageGlobalEvent evnt)
		{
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
				return false;
			}
		}

		[Bindable]
		private bool IsBRMode
		{
			get
			{
				return false;
			}
		}

		protected override void OnDisable()
		{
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
		}

		private void UnsubscribeFromPlayer()
		{
		}

		private void SetArmorDestroyVisible(bool visible)
		{
		}
	}
}
