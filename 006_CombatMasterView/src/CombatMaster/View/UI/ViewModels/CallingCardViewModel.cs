using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>
    /// A player's calling card as a view shows it.
    /// </summary>
    public class CallingCardViewModel : APropertyBindableBehaviour
    {
    }
}
