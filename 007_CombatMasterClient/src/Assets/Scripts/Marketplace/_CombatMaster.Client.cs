using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.Storage;
using Newtonsoft.Json;
using Photon.Chat;

public class FriendsStorage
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
}
