/*
 * Declares a bindable behaviour whose open-button handler does nothing.
 */
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class LoadoutViewModel : APropertyBindableBehaviour
    {
        public void OnClickOpenButton()
        {
        }
    }
}
