using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class FriendInfoViewModel : APropertyBindableBehaviour
    {
        public bool IsBanned { get; private set; }
    }
}
