/*
 * Shows a friend's name and whether they are new, and hands the stored friend to the accept
 * callback from Setup. With no callback given, accepting does nothing.
 */
using System;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class FriendInfoViewModel : APropertyBindableBehaviour
    {
        private FriendData _friend;
        private Action<FriendData> _onAccept;

        public bool IsBanned { get; private set; }

        [Bindable] private string Nickname => _friend.Name;

        [Bindable] public bool IsNew { get; private set; }

        public void Setup(FriendData friend, bool isNew = false, Action<FriendData> onAccept = null)
        {
            _friend = friend;
            IsNew = isNew;
            _onAccept = onAccept;
            OnPropertyChanged();
        }

        [Callable]
        private void Accept() => _onAccept?.Invoke(_friend);
    }
}
