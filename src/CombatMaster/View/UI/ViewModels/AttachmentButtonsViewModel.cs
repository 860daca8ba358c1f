/*
 * Declares a bindable behaviour with no properties or commands of its own.
 */
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class AttachmentButtonsViewModel : APropertyBindableBehaviour
    {
    }
}
