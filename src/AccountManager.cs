 /*
  * Wraps PlayFab's callback-style client calls into awaitable UniTask calls and uses them for
  * login, server time sync and app version checks. Login signs in with a custom id, then syncs the
  * clock, then loads the saved profile from user data or creates and stores a new one. Time sync
  * stores a static offset between server and device UTC, which PreciseTime adds to the device
  * clock. Before any successful sync the offset is zero, so PreciseTime equals device UTC.
  */
 using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using PlayFab;
using CombatMaster.GDI;
using Photon.Chat;
using Cysharp.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

public partial class AccountManager
{
  #region TIME
  /// <summary>
  /// Title data key whose value GetTargetAppVersion returns as the required app version string.
  /// </summary>
  private const string AppVersion = "AppVersion";
  private const string DisableGlobalChat = "DisableGlobalChat";
  private const string DisableHub = "DisableHub";
  private const string DisablePublicRoom = "DisablePublicRoom";
  private const string BattlePassEndTime = "BattlePassEndTime";
  private const string BattlePassInfinity = "BattlePassInfinity";
  private const string XPBoost = "XPBoost";

  static DateTime _preciseTime;
  static float _serverRealtimeSinceStart;
  /// <summary>
  /// Server UTC minus device UTC at the last successful sync; it stays zero until then.
  /// </summary>
  static TimeSpan _serverOffset;
  string _botFlags;

  [SuppressMessage("", "CS1998")]
  public async UniTask UpdateServerTime()
  {
    // A failed GetTime yields a null result, and the previous offset is kept without any error
    // being raised.
    var (time, _) = await Call<PlayFab.ClientModels.GetTimeRequest, PlayFab.ClientModels.GetTimeResult>(PlayFabClientAPI.GetTime, new());
    if (time != null)
      await UpdatePreciseTime(time.Time.ToString("o"));
  }

  /// <summary>
  /// An unparsable target or app version counts as correct, as does an app version equal to or
  /// above the target.
  /// </summary>
  [SuppressMessage("", "CS1998")]
  public async UniTask<(bool isCorrect, AppVersionStatus status)> CheckIfAppVersionIsCorrect(string targetVerison)
  {
    // The app is behind the title's version: a new major or minor version is required, a newer build only available.
    if (!Version.TryParse(targetVerison, out var target) || !Version.TryParse(Application.version, out var app) || app >= target)
      return (true, AppVersionStatus.Correct);
    // Example: app 1.4.2 against target 1.5.0 has a smaller minor and gives UpdateRequired, while
    // app 1.5.1 against 1.5.3 differs only in build and gives UpdateAvailable.
    return (false, app.Major < target.Major || app.Minor < target.Minor ? AppVersionStatus.UpdateRequired : AppVersionStatus.UpdateAvailable);
  }

  public async UniTask<string> GetTargetAppVersion()
  {
    var (data, _) = await Call<PlayFab.ClientModels.GetTitleDataRequest, PlayFab.ClientModels.GetTitleDataResult>(PlayFabClientAPI.GetTitleData, new() { Keys = new List<string> { AppVersion } });
    // Null when the request failed or the title has no value under that key.
    return data?.Data.GetValueOrDefault(AppVersion);
  }

  [SuppressMessage("", "CS1998")]
  public async UniTask<bool> UpdatePreciseTime(string serverTimeString)
  {
    // RoundtripKind keeps the UTC marker of the "o" format, so ToUniversalTime does not shift the
    // value by the local zone; unparsable input leaves the old offset.
    if (!DateTime.TryParse(serverTimeString, null, System.Globalization.DateTimeStyles.RoundtripKind, out var serverTime))
      return false;
    _preciseTime = serverTime.ToUniversalTime();
    // Example: server 12:00:05 against device 12:00:00 gives +5 s, and later reads add 5 s to the
    // device clock.
    _serverOffset = _preciseTime - DateTime.UtcNow;
    return true;
  }

  [SuppressMessage("", "CS1998")]
  public static DateTime PreciseTime => DateTime.UtcNow + _serverOffset;
  #endregion

  #region LOGIN
  public bool HasActualSession
  {
    get; private set;
  }

  [SuppressMessage("", "CS1998")]
  async UniTask ClearPostLogin()
  {

  }

  public async UniTask<(bool result, string ip, ProfileStorage profileStorage)> Login(string customId)
  {
    var (login, _) = await Call<PlayFab.ClientModels.LoginWithCustomIDRequest, PlayFab.ClientModels.LoginResult>(PlayFabClientAPI.LoginWithCustomID, new() { CustomId = customId, CreateAccount = true });
    // The assignment also resets HasActualSession to false when login fails.
    if (!(HasActualSession = login != null))
      return (false, null, null);
    await UpdateServerTime();
    var (data, error) = await Call<PlayFab.ClientModels.GetUserDataRequest, PlayFab.ClientModels.GetUserDataResult>(PlayFabClientAPI.GetUserData, new() { Keys = new List<string> { ProfileStorage.KEY } });
    // A failed read aborts here instead of falling through, so an existing save is not replaced by
    // a fresh profile.
    if (error != null)
      return (false, null, null);
    if (data != null && data.Data.TryGetValue(ProfileStorage.KEY, out var saved))
      return (true, "127.0.0.1", await ProfileStorage.Load(saved.Value));
    var profile = ProfileStorage.NewProfile(null);
    // The new profile is written before it is returned, and a failed write makes the whole login
    // report failure.
    if ((await Call<PlayFab.ClientModels.UpdateUserDataRequest, PlayFab.ClientModels.UpdateUserDataResult>(PlayFabClientAPI.UpdateUserData, new() { Data = new Dictionary<string, string> { [ProfileStorage.KEY] = await profile.Save() } })).error != null)
      return (false, null, null);
    return (true, "127.0.0.1", profile);
  }

  /// <summary>
  /// Whichever PlayFab callback fires fills answer; a synchronous callback returns at once,
  /// otherwise WaitUntil polls until one arrives.
  /// </summary>
  static async UniTask<(TResult result, PlayFabError error)> Call<TRequest, TResult>(Action<TRequest, Action<TResult>, Action<PlayFabError>> call, TRequest request) where TResult : class
  {
    (TResult, PlayFabError)? answer = null;
    call(request, result => answer = (result, null), error => answer = (null, error));
    if (answer == null)
      await UniTask.WaitUntil(() => answer != null);
    return answer.Value;
  }
  [SuppressMessage("", "CS1998")]
  private async UniTask InitializePlayFabAccount(bool inBackground = false)
  {

  }
  [SuppressMessage("", "CS1998")]
  private async UniTask UpdatePlayerData(bool inBackground = false)
  {

  }
  #endregion

  public Dictionary<int, uint> cardCooldown { get; private set; }
  public bool IsChatBanned
  {
    get; private set;
  }
  #region COOLDOWNS
  public async UniTask<int> GetCardCooldown(string cardId)
  {
    return -1;
  }
  #endregion
  #region PHOTON CHAT
  public async UniTask<AuthenticationValues> GetPhotonChatAuth()
  {
    // The Photon Chat user id is the PlayFab id of the static player.
    return new AuthenticationValues(PlayFabSettings.staticPlayer.PlayFabId);
  }
  #endregion
  #region PUSH NOTIOFICATIONS
  [SuppressMessage("", "CS1998")]
  public async UniTask<PlayFabErrorCode> SendDeviceTokenToPlayFab(bool updateInBackroundIfOK = false)
  {
    return default;
  }

  #endregion

  #region XPBOOST

  private static XPBoostData? xpBoostData;

  public UniTask<PlayFabErrorCode> OpenXpBoost(bool updateInBackroundIfOK = false)
  {
    return default;
  }
  #endregion
}
