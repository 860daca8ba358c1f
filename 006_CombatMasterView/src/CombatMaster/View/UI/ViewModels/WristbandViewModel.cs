using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>A wristband shown in a preview: its name, and whether it is a watch.</summary>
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
