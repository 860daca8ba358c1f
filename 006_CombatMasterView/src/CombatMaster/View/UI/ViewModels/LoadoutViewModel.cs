using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>
    /// The loadout drop's panel in the HUD: its open button shows the loadouts to take
    /// </summary>
    public class LoadoutViewModel : APropertyBindableBehaviour
    {
        [Bindable]
        private bool IsOpen { get; set; }

        public void OnClickOpenButton()
        {
            IsOpen = true;
            NotifyPropertyChanged(nameof(IsOpen));
        }
    }
}
