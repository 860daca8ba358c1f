/*
 * Runs a lobby chat panel with two tabs, Global and Friends. Each tab's chat channel is named
 * after its enum member. Once Start wires the input field, Initialize subscribes to
 * FriendsStorage's chat and routes each incoming two-string payload into one of two in-memory
 * lists. RefreshMessages then notifies the bound collections and refills the visible scroller
 * cells. Typing keeps the current text in a field, and submitting publishes it as a nickname and
 * text pair to the selected channel. The selected channel, set by tab clicks, decides where
 * messages are sent and which tab reads as selected.
 */
using System;
using System.Collections.Generic;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.View.UI.ViewModels;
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

        /// <summary>
        /// The two lists grow in arrival order, one per channel, and are only filled by
        /// OnChatMessage. Sending a message does not add to them.
        /// </summary>
        private readonly List<ChatMessage> _globalMessages = new List<ChatMessage>();

        private readonly List<ChatMessage> _friendsMessages = new List<ChatMessage>();

        // What the message field holds.
        private string _message;

        // Joins a chat channel per tab, and takes the messages that come to them.
        private void Initialize()
        {
            // The flag stops a second handler from being attached. If FriendsStorage is not there
            // yet, the flag stays false, so a later call can still subscribe.
            if (_isSubscribed || FriendsStorage.Instance == null)
                return;
            FriendsStorage.Instance.MessageReceived += OnChatMessage;
            // The enum member names, "Global" and "Friends", become the channel names. They must
            // match the name compared in OnChatMessage and the ToString used when publishing.
            FriendsStorage.Instance.Subscribe(Enum.GetNames(typeof(ChatChannel)));
            _isSubscribed = true;
        }

        private void UnsubscribeEvents()
        {
            // The handler is removed only if it was attached. The flag is cleared either way, so
            // Initialize can subscribe again.
            if (_isSubscribed && FriendsStorage.Instance != null)
                FriendsStorage.Instance.MessageReceived -= OnChatMessage;
            _isSubscribed = false;
        }

        // A message as the chat sends it: the sender's name and the text.
        private void OnChatMessage(string channel, string sender, object message)
        {
            // The payload must be a string array of exactly two items, the same shape
            // SendChatMessage publishes. A plain string or a three-item array is dropped silently.
            if (message is not string[] { Length: 2 } text)
                return;
            // SenderId comes from the chat's sender argument, while the shown name comes from the
            // payload. Time is stamped when the message arrives, not when it was sent.
            var chatMessage = new ChatMessage { SenderId = sender, SenderName = text[0], Text = text[1], Time = AccountManager.PreciseTime };
            // Any channel name other than "Friends", including an unknown one, lands in the global
            // list.
            if (channel == nameof(ChatChannel.Friends))
                OnFriendMessageReceived(chatMessage);
            else
                OnGlobalMessageReceived(chatMessage);
        }

        private void SetChannel(ChatChannel value) { }

        private void OnDestroy() => UnsubscribeEvents();

        private ChatChannel GetChannel()
        {
            return default;
        }

        private void OnGlobalCellCreated(
            GameObject cell,
            object data,
            int index)
        {
            // The cell must carry a ChatMessageViewModel and its data must be a ChatMessage, or
            // the cast throws InvalidCastException.
            cell.GetComponent<ChatMessageViewModel>().Setup((ChatMessage)data);
        }

        private bool HasUnreadMessages(ChatChannel channel)
        {
            return default;
        }

        [Bindable]
        private ChatChannel SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }
            // Setting the property goes through SelectChannel so that bindings are notified.
            set { SelectChannel(value); }
        }

        // The two lists show their messages again, a cell each.
        private void RefreshMessages()
        {
            OnPropertyChanged(nameof(GlobalMessages));
            OnPropertyChanged(nameof(FriendsMessages));
            // Unity's bool conversion skips a scroller that is unassigned or destroyed. Cells
            // already on screen are refilled in place with their current data and index.
            foreach (var (scroller, fill) in new (EnhancedScroller, Action<GameObject, object, int>)[] { (_globalScroller, OnGlobalCellCreated), (_friendsScroller, OnFriendsCellCreated) })
                if (scroller)
                    foreach (var cell in scroller.Cells)
                        fill(cell.gameObject, cell.data, cell.dataIndex);
        }

        [Callable]
        private void OpenDiscord() { }

        [Bindable]
        public bool IsExpand
        {
            get
            {
                return default;
            }
            set { }
        }

        private void Update() { }

        private void Start()
        {
            // The submit argument is ignored, and OnSubmit reads the text tracked by
            // OnInputValueChanged instead. Initialize runs after both listeners are attached.
            _sendMessageInputField.onValueChanged.AddListener(OnInputValueChanged);
            _sendMessageInputField.onSubmit.AddListener(_ => OnSubmit());
            Initialize();
        }

        [Bindable]
        private Collection GlobalMessages
        {
            // Each read wraps the live list in a new Collection.
            get { return GetGlobalMessages(); }
        }

        [Bindable]
        private float MessageListHeight
        {
            get
            {
                return default;
            }
        }

        [Callable]
        public void Expand() { }

        private void OnFriendsCellCreated(
            GameObject cell,
            object data,
            int index)
        {
            cell.GetComponent<ChatMessageViewModel>().Setup((ChatMessage)data);
        }

        private void OnGlobalMessageReceived(ChatMessage message)
        {
            _globalMessages.Add(message);
            // A new message in either channel refreshes both lists and both scrollers.
            RefreshMessages();
        }

        private Collection GetGlobalMessages()
        {
            return new Collection(_globalMessages);
        }

        private void ScrollToBottom() { }

        private void OnFriendMessageReceived(ChatMessage message)
        {
            _friendsMessages.Add(message);
            RefreshMessages();
        }

        private float GetMessageListHeight()
        {
            return default;
        }

        [Bindable]
        private Collection FriendsMessages
        {
            get { return GetFriendsMessages(); }
        }

        private ChatChannel GetSelectedChannel()
        {
            return default;
        }

        private bool GetIsMessageListVisible()
        {
            return default;
        }

        private float GetTargetMessageListHeight()
        {
            return default;
        }

        private void OnWindowOpened(UIWindow window)
        {
        }

        // To the selected tab's channel, under the player's name.
        private void SendChatMessage(string text)
        {
            // Null, empty or whitespace-only text such as "   " is not sent, while "  hi " goes
            // out as "hi".
            if (string.IsNullOrWhiteSpace(text))
                return;
            var nickname = LocalProfileController.Instance.Profile.Sure().Raw.Nickname;
            // With no storage or no chat client, nothing is sent and no error is raised. Selecting
            // Friends publishes to "Friends", the channel name subscribed in Initialize.
            FriendsStorage.Instance?.ChatClient?.PublishMessage(_selectedChannel.ToString(), new[] { nickname, text.Trim() });
        }

        private Collection GetFriendsMessages()
        {
            return new Collection(_friendsMessages);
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
                return default;
            }
        }

        private void SelectChannel(ChatChannel channel)
        {
            _selectedChannel = channel;
            // The field is set before notifying, so getters run by the notification see the new
            // channel.
            OnPropertyChanged();
        }

        private void UpdateVisibility() { }

        [Bindable]
        private bool IsShow
        {
            get
            {
                return default;
            }
        }

        private void OnWindowClosed(UIWindow window)
        {
        }

        [Callable]
        private void TabClick(ChatChannel channel) => SelectChannel(channel);

        private bool IsChannelUnread(ChatChannel channel)
        {
            return default;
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
            // Lets each tab binding check whether it is the one selected.
            return _selectedChannel == channel;
        }

        private void OnSubmit()
        {
            SendChatMessage(_message);
            // Clearing the field can fire onValueChanged with an empty string. Setting _message to
            // null afterwards leaves it null whatever that handler stored.
            _sendMessageInputField.text = string.Empty;
            _message = null;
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
            // Every edit replaces the stored text, so OnSubmit always sends what the field held
            // last.
            _message = value;
        }

        /// <summary>
        /// The member names are used as channel strings, so renaming one changes which channel is
        /// joined and published to. The default value is Global.
        /// </summary>
        private enum ChatChannel : int
        {
            Global = 0,
            Friends = 1
        }
    }
}
