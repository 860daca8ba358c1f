/*
 * Passes the local player to the HUD's input controller, crosshair and XP counter, and sets up the
 * gulag view when a battle royale mode system exists in the scene. The player comes either from an
 * instance already spawned when Start runs or from the LocalPlayerSpawned event, which is
 * subscribed in Awake and released in OnDestroy. Every frame, the HUD is hidden while that player
 * is dead.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class PlayerHudWindow : SimpleOpenUIWindow<PlayerHudWindow>
    {
#pragma warning disable 0649
        [SerializeField] private HudInputController _hudInputController;
        [SerializeField] private Crosshair _crosshair;
        [SerializeField] private XPCounter _xpCounter;
        [SerializeField] private GulagViewModel _gulagViewModel;

        private CanvasGroup _canvasGroup;
        private PlayerRoot _player;
#pragma warning restore 0649

		private void OnDestroy() {
            // The event is static, so without this the destroyed window would remain subscribed.
            PlayerRoot.LocalPlayerSpawned -= OnLocalPlayerSpawned;
        }

		private void Start() {
            var player = PlayerServer.GetMyPlayerInstance();
            if (player != null)
                OnLocalPlayerSpawned(player);
        }

		protected override void Awake() {
            base.Awake();
            _canvasGroup = GetComponent<CanvasGroup>();
            // Subscribing here, before Start queries the existing player, covers players spawned
            // both earlier and later.
            PlayerRoot.LocalPlayerSpawned += OnLocalPlayerSpawned;
        }

		[Callable]
        private void OpenBattleMenuWindow() {
            ((PlayerUIManager)Manager).Windows().BattleMenuWindow.Open();
        }

		[Callable]
        private void OpenBRMapWindow() {
            ((PlayerUIManager)Manager).Windows().BRMapWindow.Open();
        }

		private void Update() {
            // Alpha is 0 only while a tracked player is dead, and 1 before any player is set;
            // without a CanvasGroup the HUD never hides.
            if (_canvasGroup != null)
                _canvasGroup.alpha = _player != null && _player.IsDead ? 0f : 1f;
        }

        private void OnLocalPlayerSpawned(PlayerRoot player) {
            _player = player;
            _hudInputController.OnUpdateMyPlayerInstance(player);
            _crosshair.OnUpdateMyPlayerInstance(player);
            _xpCounter.OnUpdateMyPlayerInstance(player);
            var battleRoyale = FindObjectOfType<BRGameModeSystem>();
            // Gulag setup is skipped when the view model is unassigned or no BRGameModeSystem
            // exists.
            if (_gulagViewModel != null && battleRoyale != null)
                _gulagViewModel.Setup(battleRoyale.Gulag);
        }
    }
}
