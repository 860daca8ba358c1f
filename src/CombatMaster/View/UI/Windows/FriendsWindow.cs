/*
 * Lists the player's friends, incoming requests or outgoing requests from the shared
 * FriendsStorage, filtered by name, and searches other players by display name through PlayFab.
 * Showing the window, choosing a tab, changing the filter and every storage change all end in
 * OnTabChanged. It rebuilds the sorted list, refreshes the visible cells and marks the listed ids
 * as seen in static sets that outlive the window. The search result moves FriendFoundState, whose
 * setter notifies the bindings. Show subscribes UpdateIsFriend to FriendsChanged and Hide removes
 * it, so the two must come in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using Telnovik.UI;
using PlayFab;
using PlayFab.ClientModels;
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
            /// <summary>
            /// A player of that name exists and is neither in the cached friends nor the local
            /// player; only in this state can InviteFoundedFriend send a request.
            /// </summary>
            Founded = 3,
            AlreadyAdded = 4
        }

        /// <summary>
        /// Unity's truth test is used on it, so an unassigned scroller only skips the cell refresh.
        /// </summary>
        [SerializeField] private EnhancedScroller _scrollRect;
        [SerializeField] private FriendInfoViewModel _foundedFriendViewModel;
        [SerializeField] private TMP_InputField _inputField;

        private static HashSet<string> _clubMemberFriends;
        
        private static HashSet<string> _addedToFriendsCache;

        private FriendData _selectedFriend;
        /// <summary>
        /// Null while there is no search result: cleared at the start of each FindPlayer and set
        /// only by its success callback.
        /// </summary>
        private FriendData? _foundedFriend;
        private List<FriendData> _friends;

        // Индекс выбранного игрока
        private int _selectedPlayerIndex;
        private FriendSearchState _friendFoundState;
        /// <summary>
        /// Already trimmed; null or empty means the list is not filtered.
        /// </summary>
        private string _filterKeyWord;

        /// <summary>
        /// May be null, so every use goes through a null check or ?.
        /// </summary>
        private static FriendsStorage Storage => FriendsStorage.Instance;

        // The players of that status; none before the player signs in.
        private static IEnumerable<FriendData> Listed(FriendRequestStatus status) => Storage?.Friends(status) ?? Enumerable.Empty<FriendData>();

        [Bindable]
        private bool IsFriendFoundState(FriendSearchState state) => _friendFoundState == state;

        private bool IsFoundState(FriendSearchState state) => false;

        private bool CheckFoundState(FriendSearchState state) => false;

        [Bindable]
        private FriendSearchState FriendFoundState
        {
            get => _friendFoundState;
            // Each assignment notifies, even of the same value, so IsFriendFoundState is
            // re-evaluated with it.
            set
            {
                _friendFoundState = value;
                UpdateFriendFoundStateInfo();
            }
        }

        private FriendSearchState GetFriendFoundState() => default;

        private FriendSearchState GetFoundState() => default;

        private FriendSearchState GetCurrentFoundState() => default;

        private FriendSearchState GetSearchState() => default;

        // The friends and the requests the player has seen listed (this session).
        private static HashSet<string> ShowedFriends { get; set; } = new HashSet<string>();

        private static HashSet<string> ShowedFriendRequests { get; set; } = new HashSet<string>();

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
            OnPropertyChanged(nameof(FriendFoundState));
            OnPropertyChanged(nameof(IsFriendFoundState));
        }

        [Callable]
        private void InviteFoundedFriend()
        {
            // A stale result in the AlreadyAdded or NotFound state does nothing.
            if (_foundedFriend != null && _friendFoundState == FriendSearchState.Founded)
                RequestFriend(_foundedFriend.Value.Id).Forget();
        }

        public static bool IsFriendRequestNew(string guid) => !IsFriendRequestShowed(guid);

        public static bool IsFriendShowed(string guid) => ShowedFriends.Contains(guid);

        public static bool IsFriendRequestShowed(string guid) => ShowedFriendRequests.Contains(guid);

        public static bool IsFriendApproved(string guid) => false;

        public static bool IsFriendRequestApproved(string guid) => false;

        public static bool IsOutgoingRequest(string guid) => false;

        public static bool IsFriendNew(string guid) => !IsFriendShowed(guid);

        /// <summary>
        /// True if any incoming request's id is not yet in ShowedFriendRequests, that is, it was
        /// never listed on tab 1.
        /// </summary>
        public static bool IsHaveNewIncomingFriends() => Listed(FriendRequestStatus.Incoming).Any(friend => IsFriendRequestNew(friend.Id));

        public static bool IsHaveNewFriends() => IsHaveNewIncomingFriends() || IsHaveNewApprovedFriends();

        public static bool IsHaveNewApprovedFriends() => Listed(FriendRequestStatus.Approved).Any(friend => IsFriendNew(friend.Id));

        [Bindable]
        private bool IsHaveNewApprovedFriend => IsHaveNewApprovedFriends();

        private bool GetIsHaveNewApprovedFriend() => false;

        [Bindable]
        private Collection FriendsList => new Collection(_friends);

        private Collection GetFriendsCollection() => null;

        private Collection GetFriendsListValue() => null;

        public void ApplyFilter(string filterText)
        {
            // For " ann " the filter becomes "ann"; the current tab is rebuilt at once.
            _filterKeyWord = filterText?.Trim();
            OnTabChanged(CurrentTab);
        }

        public void SetFilter(string filterText)
        {
            ApplyFilter(filterText);
        }

        [Bindable]
        private string FilterText
        {
            get => _filterKeyWord;
            // The binding's setter goes through ApplyFilter, so typing refilters immediately.
            set => ApplyFilter(value);
        }

        private string GetFilterKeyWord() => null;

        private string GetFilterText() => null;

        private void SetFilterKeyWord(string value)
        {
        }

        private string GetFoundedFriendName() => null;

        private string GetInputText() => null;

        protected override void Show(bool fromHistory)
        {
            base.Show(fromHistory);
            if (Storage != null)
                Storage.FriendsChanged += UpdateIsFriend;
            OnTabChanged(CurrentTab);
        }

        public void FindPlayerCall(string filter)
        {
            FindPlayer(filter);
        }

        // The player of that display name: found, already a friend (or asked, or oneself), or not found.
        public void FindPlayer(string filter)
        {
            // A blank or whitespace filter resets the state to None without a request.
            filter = filter?.Trim();
            _foundedFriend = null;
            if (string.IsNullOrEmpty(filter))
            {
                FriendFoundState = FriendSearchState.None;
                return;
            }
            FriendFoundState = FriendSearchState.Searching;
            // Looks up the exact title display name; the state stays Searching until a callback
            // runs.
            PlayFabClientAPI.GetAccountInfo(new GetAccountInfoRequest { TitleDisplayName = filter }, result =>
            {
                // Copies only the id and display name of the account found.
                _foundedFriend = new FriendData { Id = result.AccountInfo.PlayFabId, Name = result.AccountInfo.TitleInfo.DisplayName };
                if (_foundedFriendViewModel)
                    _foundedFriendViewModel.Setup(_foundedFriend.Value);
                // UpdateIsFriend then sets Founded or AlreadyAdded; the error callback sets
                // NotFound and leaves _foundedFriend null.
                UpdateIsFriend();
            }, _ => FriendFoundState = FriendSearchState.NotFound);
        }

        public void SearchFriend(string filter)
        {
            FindPlayer(filter);
        }

        private void Update()
        {
        }

        protected override void Hide(bool toHistory)
        {
            // Removed before the base hide, matching the subscription in Show.
            if (Storage != null)
                Storage.FriendsChanged -= UpdateIsFriend;
            base.Hide(toHistory);
        }

        [Bindable]
        private bool IsHaveNewIncomingFriend => IsHaveNewIncomingFriends();

        private bool GetIsHaveNewIncomingFriend() => false;

        private bool GetHasNewIncoming() => false;
        
        // The friends changed: the player found may be one now, and the tab lists again.
        private void UpdateIsFriend()
        {
            // For example, if the found id is a key of CachedFriends or equals the local
            // PlayFabId, the state is AlreadyAdded; otherwise it is Founded.
            if (_foundedFriend != null)
                FriendFoundState = Storage?.CachedFriends.ContainsKey(_foundedFriend.Value.Id) == true || _foundedFriend.Value.Id == PlayFabSettings.staticPlayer.PlayFabId
                    ? FriendSearchState.AlreadyAdded : FriendSearchState.Founded;
            // Runs even with no search result, so storage changes always reload the tab.
            OnTabChanged(CurrentTab);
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

        private bool IsFriendMatchFilter(FriendData friend) =>
            string.IsNullOrEmpty(_filterKeyWord) || friend.Name?.IndexOf(_filterKeyWord, StringComparison.OrdinalIgnoreCase) >= 0;

        private void OnFillItem(GameObject item, object data, int index)
        {
            var friend = (FriendData)data;
            // Outgoing entries are never marked new; incoming ones check the request set and
            // approved ones check the friend set.
            var isNew = friend.Status == FriendRequestStatus.Incoming ? IsFriendRequestNew(friend.Id) : friend.Status == FriendRequestStatus.Approved && IsFriendNew(friend.Id);
            // The accept callback starts AcceptFriend without awaiting it.
            item.GetComponent<FriendInfoViewModel>().Setup(friend, isNew, accepted => AcceptFriend(accepted.Id).Forget());
        }

        private UniTask RequestFriend(string targetId)
        {
            // Only InviteFoundedFriend calls this, so the name is the one from the search; with no
            // storage nothing is sent, yet the task still completes.
            Storage?.RequestFriend(targetId, _foundedFriend?.Name);
            return UniTask.CompletedTask;
        }

        private UniTask AcceptFriend(string identifier)
        {
            Storage?.AcceptFriend(identifier);
            return UniTask.CompletedTask;
        }

        #region Properties

        [Bindable]
        private int MyFriendsCount => Listed(FriendRequestStatus.Approved).Count();

        private int GetMyFriendsCount() => 0;

        [Bindable]
        private int IncomingFriendsCount => Listed(FriendRequestStatus.Incoming).Count();

        [Bindable]
        private int OutGoingFriendsCount => Listed(FriendRequestStatus.OutGoing).Count();

        // 0 my friends, 1 incoming requests, 2 outgoing requests
        [Bindable]
        private int CurrentTab { get; set; }

        private int GetCurrentTab() => 0;
        
        [Bindable]
        private bool IsTabActive(int tab) => CurrentTab == tab;

        private bool IsTabSelected(int tab) => false;

        [Callable]
        private void SelectTab(int tab)
        {
            // Set before the rebuild, because OnTabChanged and IsTabActive read it.
            CurrentTab = tab;
            OnTabChanged(tab);
        }

        // The tab lists its players (those new to the player marked), and what it lists is seen from then on.
        private void OnTabChanged(int tab)
        {
            // Any value other than 1 or 2 falls to approved friends: tab 5 lists friends like tab
            // 0.
            var incoming = tab == 1;
            var status = incoming ? FriendRequestStatus.Incoming : tab == 2 ? FriendRequestStatus.OutGoing : FriendRequestStatus.Approved;
            _friends = Listed(status).Where(IsFriendMatchFilter).OrderBy(friend => friend.Name).ToList();
            OnPropertyChanged();
            // Cells are refilled from the data they already hold, before the marking below, so
            // entries listed now still show as new this time.
            if (_scrollRect)
                foreach (var cell in _scrollRect.Cells)
                    OnFillItem(cell.gameObject, cell.data, cell.dataIndex);
            // The outgoing tab marks nothing. Only the filtered ids are marked, so with the filter
            // "ann" other friends stay new.
            if (tab != 2)
                (incoming ? ShowedFriendRequests : ShowedFriends).UnionWith(_friends.Select(friend => friend.Id));
            // Re-read after the marking, so the badges clear once their entries have been listed.
            OnPropertyChanged(nameof(IsHaveNewIncomingFriend));
            OnPropertyChanged(nameof(IsHaveNewApprovedFriend));
        }
    }

    #endregion
}
