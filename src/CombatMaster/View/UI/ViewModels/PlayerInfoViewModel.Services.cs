using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI.Configuration;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class PlayerInfoViewModel
    {
        private LocalProfileController _localProfileController => LocalProfileController.Instance;

        private GameConfiguration _gameConfiguration => GameConfiguration.Instance;

        private DoubleXpContainer _profileDoubleXpContainer => DoubleXp(XpTokenType.Profile);

        private DoubleXpContainer _weaponDoubleXpContainer => DoubleXp(XpTokenType.Weapon);

        private DoubleXpContainer _battlePassDoubleXpContainer => DoubleXp(XpTokenType.BattlePass);

        // The lobby the header sits in opens the popups and windows it asks for.
        private LobbyUIManager _popupViewService => GetComponentInParent<LobbyUIManager>();

        private LobbyUIManager _mainWindowsController => _popupViewService;

        private DoubleXpContainer DoubleXp(XpTokenType type) => Profile.GetDoubleXp(type);

        // A token started a double XP: its timer and the tokens held change.
        private void TokenContainerOnOnChange() => OnPropertyChanged();

        private void OnDisable() => _localProfileController.OnXpBoostTrigger -= TokenContainerOnOnChange;
    }
}
