/*
 * Shows the nickname of the player given to Setup. A missing or destroyed player, or one without
 * info, gives null.
 */
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class PlayerIndicatorViewModel : APropertyBindableBehaviour
    {
        private PlayerRoot _player;

        [Bindable]
        private string Nickname => _player != null ? _player.Info?.Name : null;

        public void Setup(PlayerRoot player)
        {
            _player = player;
            RefreshAll();
        }
    }
}
