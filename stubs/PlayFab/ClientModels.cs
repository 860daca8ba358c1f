// Stand-in for the PlayFab client SDK's request and result models (not the real library): the fields the game and
// the in-memory title of PlayFabClientAPI read and write.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest { public string CustomId; public bool CreateAccount; }
    /// <summary>
    /// The result here carries only PlayFabId, unlike the SDK's, which also carries SessionTicket
    /// and NewlyCreated.
    /// </summary>
    public class LoginResult { public string PlayFabId; }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

    public class GetAccountInfoRequest { public string TitleDisplayName; }
    public class GetAccountInfoResult { public UserAccountInfo AccountInfo; }
    public class UserAccountInfo { public string PlayFabId; public UserTitleInfo TitleInfo; }
    public class UserTitleInfo { public string DisplayName; }

    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }

    public class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class GetLeaderboardAroundPlayerRequest { public string StatisticName; public int? MaxResultsCount; }
    public class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }

    public class PlayerLeaderboardEntry
    {
        public string PlayFabId;
        public string DisplayName;
        public int Position;
        public int StatValue;
        public PlayerProfileModel Profile;
    }

    public class GetTimeRequest { }
    public class GetTimeResult { public DateTime Time; }
    public class GetTitleDataRequest { public List<string> Keys; }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }
    public class GetUserDataRequest { public List<string> Keys; }
    public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
    public class UserDataRecord { public string Value; }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
    public class UpdateUserDataResult { }

    public class PlayerProfileModel { public string PlayerId; public string DisplayName; public List<StatisticModel> Statistics; }
    public class StatisticModel { public string Name; public int Value; }
}
