using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class EmblemViewModel
    {
        // 0 locked, 1 owned, 2 equipped
        private int _iconState;

        /// <summary>Shows the emblem (a preview showing the one selected) with its state read again.</summary>
        public void RefreshBinding(EntityType emblem)
        {
            Setup(emblem, _onEmblemSelected);
            OnEnable();
        }

        // The emblem becomes the one the player wears.
        private void SetEquipmentEmblemInfo() => LocalProfileController.Instance.Profile.Sure().Raw.Character._equippedEmblem = _shopBundle;
    }
}
