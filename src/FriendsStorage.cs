/*
 * Keeps a dictionary of friends keyed by id, each with a request status, and carries out friend
 * requests as Photon Chat private messages. Connect stores the profile and creates the chat
 * client, and Service must be called repeatedly for the listener callbacks to run. Channels given
 * to Subscribe are remembered so OnConnected can subscribe to them. Every status change goes
 * through Set, which raises FriendsChanged; chat messages that are not friendship messages go to
 * MessageReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.Storage;
using Newtonsoft.Json;
using Photon.Chat;

public class FriendsStorage : IChatClientListener
{
    public const int MaxFriends = 256;

    public const int MaxFriendsExtended = 512;

    public const string StorageKey = "FriendsStorage";

    private static string _saveFileName;

    private static ObscuredFileSettings _saveFileSettings;

    [JsonIgnore]
    private ChatClient _chatClient;

    [JsonIgnore]
    private int _requestCounter;

    [JsonProperty(PropertyName = "IsServerStorage")]
    public bool IsServerStorage;

    [JsonProperty(PropertyName = "LastPlayFabSyncTime")]
    private float _lastPlayFabSyncTime;

    [JsonProperty(PropertyName = "AllFriends")]
    public Dictionary<string, FriendData> CachedFriends;

    private static readonly object LoadLock = new object();

    private static readonly object SaveLock = new object();

    private static readonly object SyncLock = new object();

    private static readonly object ChatLock = new object();

    public DateTime LastSyncFromPlayFab { get; set; }

    private ProfileStorage _profile;

    private readonly List<string> _channels = new List<string>();

    public FriendsStorage() => CachedFriends = new Dictionary<string, FriendData>();

    public static FriendsStorage Instance { get; set; }

    public ChatClient ChatClient => _chatClient;

    public event Action<string, string, object> MessageReceived;

    public event Action FriendsChanged;

    /// <summary>
    /// The query is lazy and reads the live dictionary, so it must be enumerated before any Set
    /// call changes it.
    /// </summary>
    public IEnumerable<FriendData> Friends(FriendRequestStatus status) => CachedFriends.Values.Where(friend => friend.Status == status);

    // Invites and handshakes carry the profile's current name, as chat messages do: a rename in the account window shows.
    public void Connect(AuthenticationValues authValues, ProfileStorage profile)
    {
        _profile = profile;
        _chatClient = new ChatClient(this);
        _chatClient.Connect(nameof(CombatMaster), "1", authValues);
    }

    public void Subscribe(params string[] channels)
    {
        // Channels are kept even while offline, so OnConnected can subscribe to them later.
        _channels.AddRange(channels);
        if (_chatClient != null && _chatClient.CanChat)
            _chatClient.Subscribe(channels);
    }

    public void Service() => _chatClient?.Service();

    public bool RequestFriend(string id, string name)
    {
        // Any id already cached, whatever its status, is refused, as is this player's own chat id.
        if (CachedFriends.ContainsKey(id) || id == _chatClient?.UserId)
            return false;
        // The entry is stored as OutGoing before the invite is sent, so a later handshake from
        // that id finds it and upgrades it to Approved.
        Set(id, name, FriendRequestStatus.OutGoing);
        // This reads the profile stored by Connect.
        _chatClient?.SendPrivateMessage(id, new[] { nameof(FriendMessageType.Invite), _profile.Nickname });
        return true;
    }

    public bool AcceptFriend(string id)
    {
        // Only a pending Incoming entry can be accepted; unknown, outgoing or approved ids return
        // false.
        if (!CachedFriends.TryGetValue(id, out var friend) || friend.Status != FriendRequestStatus.Incoming)
            return false;
        Set(id, friend.Name, FriendRequestStatus.Approved);
        _chatClient?.SendPrivateMessage(id, new[] { nameof(FriendMessageType.HandShake), _profile.Nickname });
        return true;
    }

    private void Set(string id, string name, FriendRequestStatus status)
    {
        // The entry is replaced as a whole instead of edited in place.
        CachedFriends[id] = new FriendData { Id = id, Name = name, Status = status };
        FriendsChanged?.Invoke();
    }

    void IChatClientListener.OnConnected()
    {
        if (_channels.Count > 0)
            _chatClient.Subscribe(_channels.ToArray());
    }

    void IChatClientListener.OnSubscribed(string[] channels, bool[] results)
    {
    }

    void IChatClientListener.OnGetMessages(string channelName, string[] senders, object[] messages)
    {
        // Senders and messages are parallel arrays, so the sender at index i belongs to message i.
        for (var i = 0; i < messages.Length; i++)
            MessageReceived?.Invoke(channelName, senders[i], messages[i]);
    }

    // An invite makes an incoming request (or a friend, when this player had asked too); a handshake answers ours.
    void IChatClientListener.OnPrivateMessage(string sender, object message, string channelName)
    {
        if (sender == _chatClient.UserId)
            return;
        // Only a string array of exactly two items whose first item parses as a message type
        // counts as a friendship message.
        if (message is string[] { Length: 2 } friendship && Enum.TryParse(friendship[0], out FriendMessageType type))
        {
            var known = CachedFriends.TryGetValue(sender, out var friend);
            // An invite from a sender who is already Incoming or Approved is ignored, and so is a
            // handshake from an unknown sender.
            if (!known && type == FriendMessageType.Invite)
                Set(sender, friendship[1], FriendRequestStatus.Incoming);
            else if (known && friend.Status == FriendRequestStatus.OutGoing)
                Set(sender, friendship[1], FriendRequestStatus.Approved);
            // Friendship messages stop here, so MessageReceived never sees them.
            return;
        }
        MessageReceived?.Invoke(channelName, sender, message);
    }
}
