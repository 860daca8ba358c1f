using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>The buttons of a previewed weapon's attachments, each linked to its attachment by a controller.</summary>
    public class AttachmentButtonsViewModel : APropertyBindableBehaviour
    {
    }
}
