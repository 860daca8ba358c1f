using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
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
