using System;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Configuration;
using Telnovik.Binding;
using Telnovik.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class PlayerInfoViewModel : APropertyBindableBehaviour
    {

        [SerializeField] private bool _autoSetupLocalProfile;

        private PlayerProfile _profile;
        // the profile set up, else the local player's
        private PlayerProfile Profile => (_profile ?? _localProfileController.Profile).Sure();

        [Bindable] private string PlayerName =>  (Profile.Raw.Sure().Nickname);
        [Bindable] private int Level => Profile.Level.Property.Value;
        
        [Bindable] private Sprite LevelIcon => _gameConfiguration.LevelInfo[Level].Icon;
        [Bindable] private Color LevelColor => _gameConfiguration.LevelInfo[Level].Color;

        [Bindable]
        private bool IsXpTokensExist => Profile.XpTokens.Property.Value != null && Profile.XpTokens.Property.Value.Count > 0;

        [Bindable]
        private float ExperiencePercent
        {
            get
            {
                var currentExp = Profile.ExperiencePoints.Property.Value;
                if (Level == _gameConfiguration.MaxLevel.Value)
                {
                    return 1f;
                }

                var level = Level;
                var nextLevel = level + 1;
                
                var nextLevelExp = _gameConfiguration.LevelInfo[nextLevel].Exp;
                var barLength = nextLevelExp - _gameConfiguration.LevelInfo[level].Exp;
                
                return ((float)currentExp - (nextLevelExp - barLength)) / barLength;
            }
        }
        
        [Bindable]
        private string XpToNextLevelFormat
        {
            get
            {
                var currentLevel = Profile.Level.Property.Value;
                
                var nextLevelExp = (double)_gameConfiguration.LevelInfo[Math.Min(currentLevel + 1, _gameConfiguration.MaxLevel.Value)].Exp;
                var currentXp = Profile.ExperiencePoints.Property.Value;
                
                return $"{Math.Round(Math.Max(0, nextLevelExp - currentXp))} / {Math.Round(nextLevelExp)}";
            }
        }
        
        [Bindable] private bool WeaponDoubleXpEnabled => _weaponDoubleXpContainer.IsEnabled;

        [Bindable] private bool ProfileDoubleXpEnabled => _profileDoubleXpContainer.IsEnabled;

        [Bindable] private bool BattlePassDoubleXpEnabled => _battlePassDoubleXpContainer.IsEnabled;

        [Bindable] private bool IsHaveNewItems => Profile.Newbie.Property.Value;

        [Bindable] private bool XpBoostEventEnabled => Profile.GetIsEnabledGoldRush();

        [Bindable] private string WeaponDoubleXpEndTimeFormat
        {
            get
            {
                var span = _weaponDoubleXpContainer.RemainingTime;
                return FormatDoubleXpEndTime(span);
            }
        }

        [Bindable] private string ProfileDoubleXpEndTimeFormat
        {
            get
            {
                var span = _profileDoubleXpContainer.RemainingTime;
                return FormatDoubleXpEndTime(span);
            }
        }

        [Bindable] private string BattlePassDoubleXpEndTimeFormat
        {
            get
            {
                var span = _battlePassDoubleXpContainer.RemainingTime;

                return FormatDoubleXpEndTime(span);
            }
        }

        [Bindable] private int HardMoney => Profile.HardMoney.Property.Value;

        [Bindable] private bool IsShowXpTokenAvailable { get; }

        [Bindable] private object[] ShortStats { get; }

        public void Setup(PlayerProfile profile)
        {
            _profile = profile;
        }

        [Callable]
        private void OpenXpBoostPopup()
        {
            _popupViewService.OpenLevelUpBoostPopup();
        }

        [Callable]
        private void OpenOperatorPreview()
        {
            _popupViewService.OpenOperatorPreviewPopup();
        }

        [Callable]
        private void OpenAccountWindow()
        {
            _mainWindowsController.OpenAccountWindow();
        }
        
        
        private void OnEnable()
        {
            if (_autoSetupLocalProfile)
                Setup(_localProfileController.Profile.Sure());

            _localProfileController.OnXpBoostTrigger += TokenContainerOnOnChange;
            OnPropertyChanged();
        }

        // The double-XP timers count down.
        private void Update()
        {
            OnPropertyChanged(nameof(ProfileDoubleXpEndTimeFormat));
            OnPropertyChanged(nameof(WeaponDoubleXpEndTimeFormat));
            OnPropertyChanged(nameof(BattlePassDoubleXpEndTimeFormat));
        }

        private string StopWatch(DateTime deadLineDateTime)
        {
            var timeDif = DateTime.UtcNow - deadLineDateTime;

            return $"{timeDif.Hours.ToString("00")}:{timeDif.Minutes.ToString("00")}:{timeDif.Seconds.ToString("00")}";
        }

        private string FormatDoubleXpEndTime(TimeSpan span)
        {
            return span.TotalDays >= 1 || span == default
                ? $"2X XP ends in {span.Days}d {span.Hours}h"
                : $"2X XP ends in {span.Hours}h {span.Minutes}m";
        }
    }
}
