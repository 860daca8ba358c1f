using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using Telnovik.UI;
using PlayFab;
using CombatMaster.Client;
using CombatMaster.View.UI.ViewModels;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace CombatMaster.View.UI.Windows
{
    /// <summary>
    /// Окно друзей
    /// Содержит три вкладки: Мои друзья, Входящие заявки, Исходящие
    /// </summary>
    public class FriendsWindow : SimpleOpenUIWindow<FriendsWindow>
    {
        // Состояния поиска друга
        private enum FriendSearchState
        {
            None = 0,
            Searching = 1,
            NotFound = 2,
            Founded = 3,
            AlreadyAdded = 4
        }

        [SerializeField] private EnhancedScroller _scrollRect;
        [SerializeField] private FriendInfoViewModel _foundedFriendViewModel;
        [SerializeField] private TMP_InputField _inputField;

        private static HashSet<string> _clubMemberFriends;
        
        private static HashSet<string> _addedToFriendsCache;

        private FriendData _selectedFriend;
        private FriendData? _foundedFriend;
        private List<FriendData> _friends;

        // Индекс выбранного игрока
        private int _selectedPlayerIndex;
        private FriendSearchState _friendFoundState;
        private string _filterKeyWord;

        [Bindable]
        private bool IsFriendFoundState(FriendSearchState state) => false;

        private bool IsFoundState(FriendSearchState state) => false;

        private bool CheckFoundState(FriendSearchState state) => false;

        [Bindable]
        private FriendSearchState FriendFoundState
        {
            get => default;
            set { }
        }

        private FriendSearchState GetFriendFoundState() => default;

        private FriendSearchState GetFoundState() => default;

        private FriendSearchState GetCurrentFoundState() => default;

        private FriendSearchState GetSearchState() => default;

        private static HashSet<string> ShowedFriends
        {
            get => null;
            set { }
        }

        private static HashSet<string> ShowedFriendRequests
        {
            get => null;
            set { }
        }

        private static HashSet<string> GetShowedFriendRequests() => null;

        private static void SaveShowedFriends(HashSet<string> showedFriends)
        {
        }

        public override GameObject FirstSelectedObject => null;

        public void OnSelectedPlayerDataViewModel(BaseEventData _)
        {
        }

        private void UpdateFriendFoundStateInfo()
        {
        }

        [Callable]
        private void InviteFoundedFriend()
        {
        }

        public static bool IsFriendRequestNew(string guid) => false;

        public static bool IsFriendShowed(string guid) => false;

        public static bool IsFriendRequestShowed(string guid) => false;

        public static bool IsFriendApproved(string guid) => false;

        public static bool IsFriendRequestApproved(string guid) => false;

        public static bool IsOutgoingRequest(string guid) => false;

        public static bool IsFriendNew(string guid) => false;

        public static bool IsHaveNewIncomingFriends() => false;

        public static bool IsHaveNewFriends() => false;

        public static bool IsHaveNewApprovedFriends() => false;

        [Bindable]
        private bool IsHaveNewApprovedFriend => false;

        private bool GetIsHaveNewApprovedFriend() => false;

        [Bindable]
        private Collection FriendsList => null;

        private Collection GetFriendsCollection() => null;

        private Collection GetFriendsListValue() => null;

        public void ApplyFilter(string filterText)
        {
        }

        public void SetFilter(string filterText)
        {
        }

        [Bindable]
        private string FilterText
        {
            get => null;
            set { }
        }

        private string GetFilterKeyWord() => null;

        private string GetFilterText() => null;

        private void SetFilterKeyWord(string value)
        {
        }

        private string GetFoundedFriendName() => null;

        private string GetInputText() => null;

        protected override void Show(bool force)
        {
        }

        public void FindPlayerCall(string filter)
        {
        }

        public void FindPlayer(string filter)
        {
        }

        public void SearchFriend(string filter)
        {
        }

        private void Update()
        {
        }

        protected override void Hide(bool force)
        {
        }

        [Bindable]
        private bool IsHaveNewIncomingFriend => false;

        private bool GetIsHaveNewIncomingFriend() => false;

        private bool GetHasNewIncoming() => false;
        
        private void UpdateIsFriend()
        {
        }

        private void SetIndex(int index)
        {
        }

        private int GetSelectedIndex() => 0;

        private void AddFriend(FriendData friend)
        {
        }

        private void RemoveFriend(FriendData friend)
        {
        }

        private bool IsFriendMatchFilter(FriendData friend) => false;

        private void OnFillItem(GameObject item, object data, int index)
        {
        }

        private UniTask RequestFriend(string targetId) => default;

        private UniTask AcceptFriend(string identifier) => default;

        #region Properties

        [Bindable]
        private int MyFriendsCount => 0;

        private int GetMyFriendsCount() => 0;

        [Bindable]
        private int IncomingFriendsCount => 0;

        [Bindable]
        private int OutGoingFriendsCount => 0;

        [Bindable]
        private int CurrentTab
        {
            get => 0;
            set { }
        }

        private int GetCurrentTab() => 0;
        
        [Bindable]
        private bool IsTabActive(int tab) => false;

        private bool IsTabSelected(int tab) => false;

        [Callable]
        private void SelectTab(int tab)
        {
        }

        private void OnTabChanged(int tab)
        {
        }
    }

    #endregion
}
