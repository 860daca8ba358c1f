using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.Storage;
using Newtonsoft.Json;
using Photon.Chat;

/// <summary>
/// The local player's friends, and their chat: friend requests travel as private chat messages (an invite, then a
/// handshake when accepted); the other messages of the chat are handed on
/// </summary>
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

    private string _nickname;

    private readonly List<string> _channels = new List<string>();

    public FriendsStorage() => CachedFriends = new Dictionary<string, FriendData>();

    /// <summary>The local player's storage, once they are signed in</summary>
    public static FriendsStorage Instance { get; set; }

    public ChatClient ChatClient => _chatClient;

    /// <summary>A message of a public channel, or a private one that is not about friendship: channel, sender id, message</summary>
    public event Action<string, string, object> MessageReceived;

    /// <summary>A friend or a request came, or changed status</summary>
    public event Action FriendsChanged;

    public IEnumerable<FriendData> Friends(FriendRequestStatus status) => CachedFriends.Values.Where(friend => friend.Status == status);

    /// <summary>Connects the player to the chat under their id; their name goes with their friend requests</summary>
    public void Connect(AuthenticationValues authValues, string nickname)
    {
        _nickname = nickname;
        _chatClient = new ChatClient(this);
        _chatClient.Connect(nameof(CombatMaster), "1", authValues);
    }

    /// <summary>Joins the public channels, now or as soon as the chat is connected</summary>
    public void Subscribe(params string[] channels)
    {
        _channels.AddRange(channels);
        if (_chatClient != null && _chatClient.CanChat)
            _chatClient.Subscribe(channels);
    }

    /// <summary>Takes in what the chat received since the last call</summary>
    public void Service() => _chatClient?.Service();

    /// <summary>Invites the player: an outgoing request until they accept. Refused for a friend or a player already asked</summary>
    public bool RequestFriend(string id, string name)
    {
        if (CachedFriends.ContainsKey(id) || id == _chatClient?.UserId)
            return false;
        Set(id, name, FriendRequestStatus.OutGoing);
        _chatClient?.SendPrivateMessage(id, new[] { nameof(FriendMessageType.Invite), _nickname });
        return true;
    }

    /// <summary>Accepts an incoming request: the two are friends on both sides. Refused for any other player</summary>
    public bool AcceptFriend(string id)
    {
        if (!CachedFriends.TryGetValue(id, out var friend) || friend.Status != FriendRequestStatus.Incoming)
            return false;
        Set(id, friend.Name, FriendRequestStatus.Approved);
        _chatClient?.SendPrivateMessage(id, new[] { nameof(FriendMessageType.HandShake), _nickname });
        return true;
    }

    private void Set(string id, string name, FriendRequestStatus status)
    {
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
        for (var i = 0; i < messages.Length; i++)
            MessageReceived?.Invoke(channelName, senders[i], messages[i]);
    }

    // An invite makes an incoming request (or a friend, when this player had asked too); a handshake answers ours.
    void IChatClientListener.OnPrivateMessage(string sender, object message, string channelName)
    {
        if (sender == _chatClient.UserId)
            return;
        if (message is string[] { Length: 2 } friendship && Enum.TryParse(friendship[0], out FriendMessageType type))
        {
            var known = CachedFriends.TryGetValue(sender, out var friend);
            if (!known && type == FriendMessageType.Invite)
                Set(sender, friendship[1], FriendRequestStatus.Incoming);
            else if (known && friend.Status == FriendRequestStatus.OutGoing)
                Set(sender, friendship[1], FriendRequestStatus.Approved);
            return;
        }
        MessageReceived?.Invoke(channelName, sender, message);
    }
}
