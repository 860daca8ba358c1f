/*
 * Feeds the CombatMaster HUD with values computed from the local player and the shared game-mode
 * state. OnSetGameModeState caches the mode system and its match info. Update then calls
 * RefreshAll every frame once a game-mode context exists. Each bindable member checks its sources
 * for null and falls back to 0, null or false, so bindings stay valid before a state or player is
 * attached.
 */
using Telnovik.Audio;
using Telnovik.UI;
using UnityEngine.UI;
using UnityEngine;
using CombatMaster.Battle.GameSession;
using CombatMaster.GDI;
using Photon.Bolt;
using TMPro;
using Telnovik.Binding;
using GameModeType = Quadania.GameMode;

namespace CombatMaster.View.UI.Gameplay
{
    public class CMGameModeView : GameModeViewBase<ICMGameModeDataState>
    {
        /// <summary>
        /// Stays null until OnSetGameModeState finds a CMGameModeSystem; while null,
        /// IsDeathZoneActive reports false.
        /// </summary>
        private CmMatchInfoExt _matchInfo;
        private CMGameModeSystem _gameModeSystem;
        public AudioItem _weaponBoxOpen;
        private bool _isScoreboardActive;
        /// <summary>
        /// The view handles only the CombatMaster mode; any other mode type is rejected.
        /// </summary>
        protected override bool IsGameModeSupported(GameModeType gameModeType) => gameModeType == GameModeType.CombatMaster;
        protected override void OnSetGameModeState(IBaseGameModeState gameModeState)
        {
            // The `as` cast gives null when the context's system is some other type, and the next
            // line then clears the match info as well.
            _gameModeSystem = _gameModeContext.GameModeSystem as CMGameModeSystem;
            _matchInfo = _gameModeSystem != null ? _gameModeSystem.MatchInfoExt : null;
        }
        private void OnScoreboardButton(bool state)
        {
        }
        private float GetHealthValue()
        {
            return default;
        }
        [Bindable]
        private float HealthPercent
        {
            get
            {
                // Returns 0 until a local player root exists.
                return _myPlayerRoot != null ? _myPlayerRoot.Health.GetHealthPercent() : 0f;
            }
        }
        private float GetMaxHealthValue()
        {
            return default;
        }
        private bool IsDeathZoneVisible()
        {
            return default;
        }
        [Bindable]
        private string AliveCountFormatted
        {
            get
            {
                // Example: AliveCount 7 and PlayersCount 12 give "7/12".
                return GameModeState != null ? $"{GameModeState.AliveCount}/{GameModeState.PlayersCount}" : null;
            }
        }
        private float GetArmorValue()
        {
            return default;
        }
        [Callable]
        private void ButtonScoreboard(bool state)
        {
            // The property setter does not raise a change notification by itself, so the explicit
            // NotifyPropertyChanged below is what lets bound UI see the new value.
            IsScoreboardActive = state;
            NotifyPropertyChanged(nameof(IsScoreboardActive));
        }
        protected override void OnStateAttached(IBaseGameModeState state)
        {
        }
        [Bindable]
        private float ArmorPercent
        {
            get
            {
                // The float cast makes the division fractional: Current 30 and Max 120 give 0.25.
                // A Max of 0 or less returns 0 instead of dividing.
                return _myPlayerRoot != null && _myPlayerRoot.ArmorManager.Max > 0 ? (float)_myPlayerRoot.ArmorManager.Current / _myPlayerRoot.ArmorManager.Max : 0f;
            }
        }
        private void SetHighlightShown(bool value)
        {
        }
        private bool GetHighlightShown()
        {
            return default;
        }
        private bool IsAliveCount(int count)
        {
            return default;
        }
        [Bindable]
        private bool IsLivesCount(int count)
        {
            var player = _gameModeContext?.LocalPlayer;
            // True when the lives left equal count. Example: Lives 3 and Deaths 1 match only count
            // 2.
            return player != null && CMGameModeSystem.Lives - player.Deaths == count;
        }
        private void OnHudVisibilityChanged(bool state)
        {
        }
        private string FormatAliveCount()
        {
            return null;
        }
        public override void OnEvent(BattleHighlightGlobalEvent evnt)
        {
        }
        private bool GetWeaponBoxAvailable()
        {
            return default;
        }
        private void SetWeaponBoxAvailable(bool value)
        {
        }
        private string FormatWeaponBoxTime()
        {
            return null;
        }
        private bool GetDeathZoneWarning()
        {
            return default;
        }
        [Bindable]
        private string NextWeaponBoxLeftTime
        {
            get
            {
                // The m\:ss format shows minutes and seconds only: 75 seconds gives "1:15", and
                // 3725 seconds gives "2:05" because the hour is dropped.
                return GameModeState != null ? System.TimeSpan.FromSeconds(GameModeState.NextWeaponBoxTime).ToString(@"m\:ss") : null;
            }
        }
        private bool IsKillCount(int count)
        {
            return default;
        }
        private bool IsWeaponBoxActive()
        {
            return default;
        }
        protected override bool ProcessGameModeEvent(GameModeEventData gameModeEvent)
        {
            return default;
        }
        private string FormatMatchTime()
        {
            return null;
        }
        [Bindable]
        private bool IsDeathZoneActive
        {
            get
            {
                // True only during BattlePlay once the remaining time falls to the death-zone
                // threshold. Example: DeathZoneTime 60 and TimeLeft 45 give true, while TimeLeft
                // 61 gives false.
                return _matchInfo != null && GameModeState != null && GameModeState.Phase == CombatMaster.Battle.RoundPhase.BattlePlay && GameModeState.TimeLeft <= _matchInfo.DeathZoneTime;
            }
        }
        private float GetDeathZoneProgress()
        {
            return default;
        }
        private void SetDeathZoneWarning(bool value)
        {
        }
        private void Update()
        {
            // Skips refreshing until a context has been assigned.
            if (_gameModeContext != null)
                RefreshAll();
        }
        private string FormatScore()
        {
            return null;
        }
        private void OnInputFocusChanged(bool state)
        {
        }
        [Bindable]
        private bool IsScoreboardActive
        {
            get { return _isScoreboardActive; }
            // This plain setter raises no notification; callers such as ButtonScoreboard must
            // notify themselves.
            set { _isScoreboardActive = value; }
        }
        private float GetMaxArmorValue()
        {
            return default;
        }
        private string FormatLivesCount()
        {
            return null;
        }
    }
}
