using System.Runtime.InteropServices;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using Telnovik.Utils;
using CombatMaster.View.Lobby;
using CombatMaster.View.UI.Lobby;
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;
using CombatMaster.View.UI.Windows;
using CombatMaster.View.UI.PopUps;
using Newtonsoft.Json;
using Telnovik.AssetBundles;
using UnityEngine.SceneManagement;
using ModeType = Quadania.GameMode;

namespace CombatMaster.View.UI 
{
    public class LobbyUIManager : UIManager {
        [SerializeField, Header("Popups")] private UIPopups _popups;
        [SerializeField] private Transform _popupsContainer;
        [SerializeField] private UIWindows _windows;

        private UIPopups PopupsInner;
        
        [Header("LobbyObjects")] 
        public WeaponGunsmithPreview WeaponGunsmith;
        public OperatorPreview OperatorPreview;
        public OrbitPreview OrbitPreview;
        public CameraController CameraController;
        public LobbyGlobalChat LobbyGlobalChat;

        [SerializeField] private Telnovik.Audio.AudioPlaylist _lobbyMusic;
        [SerializeField] private Telnovik.Audio.AudioItem _onWindowCloseAudio;
        
        [Callable]
        private async void UpdateApp() 
        {
#if UNITY_ANDROID
            var updater = GameObject.FindObjectOfType<AndroidUpdate>();
#elif UNITY_IOS
            var updater = GameObject.FindObjectOfType<IosUpdate>();
#else
                var updater = GameObject.FindObjectOfType<PCUpdate>();
#endif
            if (updater != null) 
            {
                var loading = SceneManager.LoadSceneAsync("Update", LoadSceneMode.Additive);
                loading.completed += b => {
                    Popups().NewVersionUpdate.Show(null);
                };
                await loading;
            }
           
            if (NetworkManager.Instance == null || (NetworkManager.Instance != null && NetworkManager.Instance.IsOffline))
                return;
            
            if (NetworkManager.Instance.IsConnected)
                await SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Additive).ToUniTask();
            else
                NetworkManager.Instance.OnConnect(() => SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Additive).ToUniTask());
        }


        protected override void OnBackInvoke() 
        { }

        public void TryStartSearchMatch(LeagueType matchLeague, ModeType matchMode, [Optional] MatchInfo forceMatch)
        {
            if (NetworkManager.Instance != null && NetworkManager.Instance.IsOffline)
            {
                Popups().NoInternetConnection.SetActive(true);
                LoggingUtils.Debug("[lobby] no internet connection: match search not started");
                return;
            }
            LoggingUtils.Debug($"[lobby] search match: {matchMode}, league {matchLeague}{(forceMatch != null ? ", match " + forceMatch.name : "")}");
            if (forceMatch != null && NetworkManager.Instance != null && NetworkManager.Instance.IsConnected)
                StartMatch(forceMatch).Forget();
        }

        private static async UniTaskVoid StartMatch(MatchInfo match)
        {
            Photon.Bolt.BoltLauncher.StartServer();
            await SceneManager.LoadSceneAsync("ServerMatch");
            Photon.Bolt.BoltNetwork.LoadScene("ServerMatch", new Photon.Bolt.BoltMapToken { mapName = "ServerMatch", MatchId = match.Type });
        }
        
        public void TryStartSearchMatch(LeagueType matchLeague, SpawnRegion spawnRegion)
        {
            LoggingUtils.Debug("GD"+2);
        }
        
        public async UniTaskVoid TryJoinRoom(GameRoomData gameRoomData)
        {
            LoggingUtils.Debug("GD"+3);
        }

        public async UniTask OnBuyBattlePassSuccess(BattlePassPurchasedPopup.PurchasedType purchasedType)
        {
            switch (purchasedType)
            {
                case BattlePassPurchasedPopup.PurchasedType.SmallBattlePass:
                    await BondManager.Instance.BondUpgradeToSilver();
                    break;
                case BattlePassPurchasedPopup.PurchasedType.MediumBattlePass:
                    await BondManager.Instance.BondUpgradeToGold();
                    break;
                case BattlePassPurchasedPopup.PurchasedType.TheBiggestBattlePass:
                    await BondManager.Instance.BondUpgradeToPlatin();
                    break;
                default:
                    break;
            }
        }
        
        public async UniTaskVoid OnBuyProductSuccess(EntityType shopLootId)
        {
        }
        protected override void Awake() 
        {
            Popups().Container = _popupsContainer;
            Popups().HideImmediate();
            
            base.Awake();
        }

        protected override void Update()
        {
            FriendsStorage.Instance?.Service();
        }
        

        public UIPopups Popups() {
            return _popups;
        }

        public UIWindows Windows() => _windows;

        public void OpenAccountWindow() => Windows().AccountMainWindow.Open();

        public void OpenLevelUpBoostPopup() => Popups().XpBoostEventPopup.gameObject.SetActive(true);

        // The preview of the operator the player has equipped.
        public void OpenOperatorPreviewPopup() => Windows().OperatorPreviewWindow.Open(Player.Profile.Character._equippedOperator);
    }
}
