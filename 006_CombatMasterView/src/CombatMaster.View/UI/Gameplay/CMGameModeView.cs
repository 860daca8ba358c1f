using Telnovik.Audio;
using Telnovik.UI;
using UnityEngine.UI;
using UnityEngine;
using CombatMaster.Battle.GameSession;
using CombatMaster.GDI;
using Photon.Bolt;
using TMPro;
using Telnovik.Binding;

namespace CombatMaster.View.UI.Gameplay
{
    public class CMGameModeView : GameModeViewBase<ICMGameModeDataState>
    {
        private CmMatchInfoExt _matchInfo;
        private CMGameModeSystem _gameModeSystem;
        public AudioItem _weaponBoxOpen;
        private bool _isScoreboardActive;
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
                return 0f;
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
                return null;
            }
        }
        private float GetArmorValue()
        {
            return default;
        }
        [Callable]
        private void ButtonScoreboard(bool state) { }
        protected override void OnStateAttached(IBaseGameModeState state)
        {
        }
        [Bindable]
        private float ArmorPercent
        {
            get
            {
                return 0f;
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
            return default;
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
                return null;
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
                return false;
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
