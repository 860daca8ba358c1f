/*
 * Setup looks up a wristband's info in the game data, and the view binds its name and watches
 * flag. Before Setup the name is null and the flag false.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class WristbandViewModel : APropertyBindableBehaviour
    {
        public WristbandInfo Wristband { get; private set; }

        [Bindable]
        private string Name => Wristband?.name;

        [Bindable]
        private bool IsWatches => Wristband?.IsWatches == true;

        public void Setup(EntityType wristband)
        {
            Wristband = GameBins.Entities.Get<WristbandInfo>(wristband);
            OnPropertyChanged();
        }
    }
}
