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
  private const string AppVersion = "AppVersion";
  private const string DisableGlobalChat = "DisableGlobalChat";
  private const string DisableHub = "DisableHub";
  private const string DisablePublicRoom = "DisablePublicRoom";
  private const string BattlePassEndTime = "BattlePassEndTime";
  private const string BattlePassInfinity = "BattlePassInfinity";
  private const string XPBoost = "XPBoost";

  static DateTime _preciseTime;
  static float _serverRealtimeSinceStart;
  string _botFlags;

  [SuppressMessage("", "CS1998")]
  public async UniTask UpdateServerTime()
  {

  }

  [SuppressMessage("", "CS1998")]
  public async UniTask<(bool isCorrect, AppVersionStatus status)> CheckIfAppVersionIsCorrect(string targetVerison)
  {
    return default;
  }

  [SuppressMessage("", "CS1998")]
  public async UniTask<bool> UpdatePreciseTime(string serverTimeString)
  {
    return default;
  }

  [SuppressMessage("", "CS1998")]
  public static DateTime PreciseTime => DateTime.UtcNow;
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
    return default;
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
    return null;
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
