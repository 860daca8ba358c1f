// Stand-in for the PlayFab client SDK (not the real library; the game's server is not rebuilt): the client calls the
// game makes, answered at once from an in-memory title kept by this process: the players that logged in here with
// their display names and statistics. Nothing reaches a server. The title starts empty; only the calls of a test or
// of the example fill it.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
    }

    public class PlayFabAuthenticationContext
    {
        public string PlayFabId { get; set; }
    }

    public static class PlayFabSettings
    {
        public static PlayFabAuthenticationContext staticPlayer { get; } = new();
    }

    public static class PlayFabClientAPI
    {
        private class Player
        {
            public string Id, CustomId, DisplayName;
            public readonly Dictionary<string, int> Statistics = new();
            public readonly Dictionary<string, string> Data = new();
        }

        public static readonly Dictionary<string, string> TitleData = new();

        private static readonly List<Player> Players = new();

        private static Player Me => Players.Find(p => p.Id == PlayFabSettings.staticPlayer.PlayFabId);

        public static bool IsClientLoggedIn() => Me != null;

        public static void ForgetAllCredentials() => PlayFabSettings.staticPlayer.PlayFabId = null;

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            var player = Players.Find(p => p.CustomId == request.CustomId);
            if (player == null && !request.CreateAccount)
            {
                Fail(errorCallback, PlayFabErrorCode.AccountNotFound);
                return;
            }
            if (player == null)
                Players.Add(player = new Player { Id = (Players.Count + 1).ToString("X16"), CustomId = request.CustomId });
            PlayFabSettings.staticPlayer.PlayFabId = player.Id;
            // The callback runs inside this call, as in every method here. The SDK calls back on a
            // later frame, once the HTTP reply arrives.
            resultCallback?.Invoke(new LoginResult { PlayFabId = player.Id });
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            var name = request.DisplayName ?? "";
            if (Me == null) Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
            else if (name.Length < 3 || name.Length > 25) Fail(errorCallback, PlayFabErrorCode.InvalidParams);
            else if (Players.Any(p => p != Me && string.Equals(p.DisplayName, name, StringComparison.OrdinalIgnoreCase))) Fail(errorCallback, PlayFabErrorCode.NameNotAvailable);
            else
            {
                Me.DisplayName = name;
                resultCallback?.Invoke(new UpdateUserTitleDisplayNameResult { DisplayName = name });
            }
        }

        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // Only TitleDisplayName is looked up. PlayFab also accepts PlayFabId, Username or
            // Email, and returns the caller's own account when none is given. Here a null name
            // matches the first player without a display name.
            var player = Me == null ? null : Players.Find(p => string.Equals(p.DisplayName, request.TitleDisplayName, StringComparison.OrdinalIgnoreCase));
            if (player == null)
                Fail(errorCallback, Me == null ? PlayFabErrorCode.NotAuthenticated : PlayFabErrorCode.AccountNotFound);
            else
                resultCallback?.Invoke(new GetAccountInfoResult { AccountInfo = new UserAccountInfo { PlayFabId = player.Id, TitleInfo = new UserTitleInfo { DisplayName = player.DisplayName } } });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Me == null)
            {
                Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
                return;
            }
            foreach (var update in request.Statistics)
                Me.Statistics[update.StatisticName] = update.Value;
            resultCallback?.Invoke(new UpdatePlayerStatisticsResult());
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Me == null)
                Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
            else
                resultCallback?.Invoke(new GetLeaderboardResult { Leaderboard = Board(request.StatisticName).Skip(request.StartPosition).Take(request.MaxResultsCount ?? 10).ToList() });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Me == null)
            {
                Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
                return;
            }
            var board = Board(request.StatisticName);
            var count = request.MaxResultsCount ?? 10;
            var mine = board.FindIndex(e => e.PlayFabId == Me.Id);
            var start = Math.Max(0, Math.Min(mine - count / 2, board.Count - count));
            resultCallback?.Invoke(new GetLeaderboardAroundPlayerResult { Leaderboard = mine < 0 ? new List<PlayerLeaderboardEntry>() : board.Skip(start).Take(count).ToList() });
        }

        public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback) =>
            resultCallback?.Invoke(new GetTimeResult { Time = DateTime.UtcNow });

        /// <summary>
        /// GetTitleData and GetTime answer without a login here. In PlayFab every client call
        /// except the logins needs a session.
        /// </summary>
        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) =>
            resultCallback?.Invoke(new GetTitleDataResult { Data = TitleData.Where(d => request.Keys == null || request.Keys.Contains(d.Key)).ToDictionary(d => d.Key, d => d.Value) });

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Me == null)
                Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
            else
                resultCallback?.Invoke(new GetUserDataResult { Data = Me.Data.Where(d => request.Keys == null || request.Keys.Contains(d.Key))
                    .ToDictionary(d => d.Key, d => new UserDataRecord { Value = d.Value }) });
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Me == null)
            {
                Fail(errorCallback, PlayFabErrorCode.NotAuthenticated);
                return;
            }
            foreach (var data in request.Data)
                Me.Data[data.Key] = data.Value;
            resultCallback?.Invoke(new UpdateUserDataResult());
        }

        private static List<PlayerLeaderboardEntry> Board(string statistic) => Players.Where(p => p.Statistics.ContainsKey(statistic))
            .OrderByDescending(p => p.Statistics[statistic])
            .Select((p, i) => new PlayerLeaderboardEntry
            {
                PlayFabId = p.Id, DisplayName = p.DisplayName, Position = i, StatValue = p.Statistics[statistic],
                Profile = new PlayerProfileModel { PlayerId = p.Id, DisplayName = p.DisplayName, Statistics = p.Statistics.Select(s => new StatisticModel { Name = s.Key, Value = s.Value }).ToList() }
            }).ToList();

        private static void Fail(Action<PlayFabError> errorCallback, PlayFabErrorCode code) =>
            errorCallback?.Invoke(new PlayFabError { Error = code, ErrorMessage = code.ToString() });
    }
}
