using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using Telnovik.UI;
using TMPro;
using UnityEngine;


namespace CombatMaster.View.UI.Lobby
{
    public class LobbyGlobalChat : APropertyBindableBehaviour
    {
        [SerializeField]
        private EnhancedScroller _friendsScroller;

        [SerializeField]
        private EnhancedScroller _globalScroller;

        [SerializeField]
        private ChatPlayerCardView _chatPlayerData;

        [SerializeField]
        private TMP_InputField _sendMessageInputField;

        [SerializeField]
        private RectTransform _raycastRectTransform;

        private bool _isExpanded;

        private ChatChannel _selectedChannel;

        private bool _isSubscribed;

        private float _messageListHeight;

        private bool _isMessageListVisible;

        private float _targetMessageListHeight;

        private bool _isShown;

        private bool _isPointerOver;

        private GameObject _selectedMessageObject;

        private void Initialize() { }

        private void UnsubscribeEvents() { }

        private void SetChannel(ChatChannel value) { }

        private void OnDestroy() { }

        private ChatChannel GetChannel()
        {
            ChatChannel b;
            b = default;
            return b;
        }

        private void OnGlobalCellCreated(
            GameObject cell,
            object data,
            int index)
        {
        }

        private bool HasUnreadMessages(ChatChannel channel)
        {
            bool result;
            result = default;
            return result;
        }

        [Bindable]
        private ChatChannel SelectedChannel
        {
            get
            {
                ChatChannel b;
                b = default;
                return b;
            }
            set { }
        }

        private void RefreshMessages() { }

        [Callable]
        private void OpenDiscord() { }

        [Bindable]
        public bool IsExpand
        {
            get
            {
                bool result;
                result = default;
                return result;
            }
            set { }
        }

        private void Update() { }

        private void Start() { }

        [Bindable]
        private Collection GlobalMessages
        {
            get { return default; }
        }

        [Bindable]
        private float MessageListHeight
        {
            get
            {
                float result;
                result = default;
                return result;
            }
        }

        [Callable]
        public void Expand() { }

        private void OnFriendsCellCreated(
            GameObject cell,
            object data,
            int index)
        {
        }

        private void OnGlobalMessageReceived(ChatMessage message)
        {
        }

        private Collection GetGlobalMessages()
        {
            return null;
        }

        private void ScrollToBottom() { }

        private void OnFriendMessageReceived(ChatMessage message)
        {
        }

        private float GetMessageListHeight()
        {
            float result;
            result = default;
            return result;
        }

        [Bindable]
        private Collection FriendsMessages
        {
            get { return default; }
        }

        private ChatChannel GetSelectedChannel()
        {
            ChatChannel b;
            b = default;
            return b;
        }

        private bool GetIsMessageListVisible()
        {
            bool result;
            result = default;
            return result;
        }

        private float GetTargetMessageListHeight()
        {
            float result;
            result = default;
            return result;
        }

        private void OnWindowOpened(UIWindow window)
        {
        }

        private void SendChatMessage(string text)
        {
        }

        private Collection GetFriendsMessages()
        {
            return null;
        }

        private Collection BuildFriendsMessages()
        {
            return null;
        }

        [Bindable]
        private bool IsMessageListVisible
        {
            get
            {
                bool result;
                result = default;
                return result;
            }
        }

        private void SelectChannel(ChatChannel channel)
        {
        }

        private void UpdateVisibility() { }

        [Bindable]
        private bool IsShow
        {
            get
            {
                bool result;
                result = default;
                return result;
            }
        }

        private void OnWindowClosed(UIWindow window)
        {
        }

        [Callable]
        private void TabClick(ChatChannel channel) { }

        private bool IsChannelUnread(ChatChannel channel)
        {
            bool result;
            result = default;
            return result;
        }

        public void Collapse() { }

        private void OnChannelChanged(ChatChannel channel)
        {
        }

        public void SetExpanded(bool value)
        {
        }

        [Bindable]
        private bool IsChannelSelected(ChatChannel channel)
        {
            bool result;
            result = default;
            return result;
        }

        private void OnSubmit()
        {
        }

        private void UpdateRaycastArea() { }

        private void OnWindowHidden(UIWindow window)
        {
        }

        public void Hide()
        {
        }

        private void OnInputValueChanged(string value)
        {
        }

        private enum ChatChannel : int
        {
            Global = 0,
            Friends = 1
        }
    }
}
