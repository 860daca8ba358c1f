/*
 * Tests of app start-up and the match flow. App builds a TelnovikApp with a lobby loader screen
 * and a NetworkManager, builds the lobby UI when the Launcher scene loads, and waits until
 * BackInTheLobby holds. The tests check sign-in, the version check, the update path and offline
 * behaviour. Through InMatch, one test plays a full quick-play match from the lobby to the summary
 * and back. Log output is captured by setting Engine.Log to a list and is matched on its [loader],
 * [launcher] and [lobby] prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.Localizations;
using CombatMaster.View.UI.Windows;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static CombatMaster.Tests.LobbyTests;
using Object = UnityEngine.Object;

namespace CombatMaster.Tests
{
    public class AppTests : EngineTest
    {
        /// <summary>
        /// Offline sets the NetworkManager's _offline field. The sceneLoaded handler ignores other
        /// scenes and removes itself after the first Launcher load, so the lobby UI is built once.
        /// It is subscribed before BackInTheLobby runs, so that Launcher load cannot be missed.
        /// </summary>
        private static TelnovikApp App(bool offline)
        {
            var app = new GameObject("App").AddComponent<TelnovikApp>();
            var loader = new GameObject("LobbyLoader").AddComponent<LobbyLoaderScreen>();
            loader.gameObject.SetActive(false);
            loader.transform.SetParent(app.transform);
            Engine.Wire(new GameObject("Network").AddComponent<NetworkManager>(), ("_offline", offline)).transform.SetParent(app.transform);
            SceneManager.sceneLoaded += OnLoaded;
            void OnLoaded(Scene scene, LoadSceneMode mode)
            {
                if (scene.name != "Launcher") return;
                SceneManager.sceneLoaded -= OnLoaded;
                Lobby(out _, 0);
            }
            BackInTheLobby();
            return app;
        }

        /// <summary>
        /// Runs the engine, within the limit of 600, until three things hold: the app's loader is
        /// on the Launcher, the lobby loader screen is not shown, and a LobbyUIManager with a
        /// desktop window exists. Through the ?. operator, a missing manager counts as not yet.
        /// </summary>
        internal static bool BackInTheLobby() => Engine.RunUntil(() => TelnovikApp.Instance.Loader.Current is Launcher.Launcher
            && !TelnovikApp.Instance.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown && Object.FindObjectOfType<LobbyUIManager>()?.DesktopWindow != null, 600);

        [Fact]
        public void TheAppSignsInMakesTheProfileReadiesTheTextsAndOpensTheLobbyBehindTheLoader()
        {
            var log = new List<string>();
            Engine.Log = log.Add;
            var app = App(offline: false);
            Assert.True(PlayFabClientAPI.IsClientLoggedIn());
            Assert.True(app.Account.HasActualSession);
            Assert.NotNull(CombatMaster.View.Player.Profile);
            Assert.True(LocalizationManager.IsReady);
            Assert.IsType<Launcher.Launcher>(app.Loader.Current);
            Assert.IsType<LobbyDesktopWindow>(Object.FindObjectOfType<LobbyUIManager>().DesktopWindow);
            Assert.True(NetworkManager.Instance.IsConnected);
            Assert.True(SceneManager.GetSceneByName("Lobby").isLoaded);
            // The log must hold exactly these loader and launcher lines, in this order: the loader
            // shows, the version check finds 1.0.0 Correct, then the loader hides.
            Assert.Equal(new[] { "[loader] lobby loader shown", "[launcher] app version 1.0.0: Correct", "[loader] lobby loader hidden" },
                log.Where(line => line.StartsWith("[loader]") || line.StartsWith("[launcher]")));
        }

        [Fact]
        public void UpdateAppShowsTheUpdateInfoAndLoadsTheLobbyOnceConnected()
        {
            // Against the running version 1.0.0, a newer patch (1.0.1) is an optional update and a
            // newer minor version (1.1.0) a required one. Neither counts as correct.
            Assert.Equal((false, AppVersionStatus.UpdateAvailable), new AccountManager().CheckIfAppVersionIsCorrect("1.0.1").GetAwaiter().GetResult());
            Assert.Equal((false, AppVersionStatus.UpdateRequired), new AccountManager().CheckIfAppVersionIsCorrect("1.1.0").GetAwaiter().GetResult());
            // Without credentials the network cannot connect. UpdateApp therefore shows the Update
            // scene and its popup while the Lobby scene stays unloaded.
            PlayFabClientAPI.ForgetAllCredentials();
            var network = new GameObject("Network").AddComponent<NetworkManager>();
            new GameObject("PCUpdate").AddComponent<PCUpdate>();
            var lobby = Lobby(out _);
            Click(lobby, "UpdateApp");
            Assert.True(SceneManager.GetSceneByName("Update").isLoaded);
            Assert.True(lobby.Popups().NewVersionUpdate.gameObject.activeSelf);
            Assert.False(network.IsConnected);
            Assert.False(SceneManager.GetSceneByName("Lobby").isLoaded);

            // Logging in again lets the NetworkManager connect within five frames, and the Lobby
            // scene loads once it is connected.
            PlayFabClientAPI.LoginWithCustomID(new PlayFab.ClientModels.LoginWithCustomIDRequest { CustomId = "updater", CreateAccount = true }, null, null);
            Engine.Run(5);
            Assert.True(network.IsConnected);
            Assert.True(SceneManager.GetSceneByName("Lobby").isLoaded);
        }

        [Fact]
        public void OfflineTheLobbyOpensAndEachMatchSearchSaysThereIsNoConnectionWithThePopupLoadedOnce()
        {
            var log = new List<string>();
            Engine.Log = log.Add;
            App(offline: true);
            var lobby = Object.FindObjectOfType<LobbyUIManager>();
            Assert.IsType<LobbyDesktopWindow>(lobby.DesktopWindow);
            Assert.False(SceneManager.GetSceneByName("Lobby").isLoaded);
            // QuickPlay is pressed twice, yet the popup exists as a single object, so it is loaded
            // once and reused.
            for (var press = 0; press < 2; press++)
                Click((LobbyDesktopWindow)lobby.DesktopWindow, "QuickPlay");
            Assert.True(lobby.Popups().NoInternetConnection.activeSelf);
            Assert.Single(Object.FindObjectsOfType<GameObject>(true), go => go.name == "ui/popups/NoInternetConnection");
            // The search is refused with this log line, and no search-match line is written.
            Assert.Contains("[lobby] no internet connection: match search not started", log);
            Assert.DoesNotContain(log, line => line.StartsWith("[lobby] search match"));
        }

        /// <summary>
        /// Starts the online app with the HUD under it and a GameStateManager wired to a map
        /// loader, the app's lobby loader screen and the HUD, then presses each space-separated
        /// button on the lobby's desktop window. When ServerMatch loads, the handler builds the map
        /// and an inactive game mode prefab of type T with its player prefab. It instantiates that
        /// prefab through Bolt and keeps the instance for play, while a Launcher load rebuilds the
        /// lobby UI. play runs after IsInGame holds or the limit of 100 passes, with system null if
        /// ServerMatch never loaded.
        /// </summary>
        internal static void InMatch<T>(string button, Action<GameStateManager, PlayerUIManager, T> play) where T : BaseGameModeSystem
        {
            var app = App(offline: false);
            var hud = HudScene.Build();
            hud.transform.SetParent(app.transform);
            // The root is built inactive so that the manager's fields are wired before it
            // activates.
            var root = BattleScene.Inactive("GameState", app.transform);
            var state = Engine.Wire(root.AddComponent<GameStateManager>(), ("_mapLoaderScreen", HudScene.Under<MapLoaderScreen>(root.transform, "MapLoader")),
                ("_lobbyLoaderScreen", app.GetComponentInChildren<LobbyLoaderScreen>(true)), ("_playerUIManager", hud));
            root.SetActive(true);
            T system = null;
            void OnLoaded(Scene scene, LoadSceneMode mode)
            {
                if (scene.name == "Launcher") Lobby(out _, 0);
                if (scene.name != "ServerMatch") return;
                BattleScene.Map();
                var prefab = BattleScene.Inactive(typeof(T).Name);
                Engine.Wire(prefab.AddComponent<T>(), ("_playerPrefab", BattleScene.PlayerPrefab()));
                system = Photon.Bolt.BoltNetwork.Instantiate(prefab, null, Vector3.zero, Quaternion.identity).GetComponent<T>();
            }
            SceneManager.sceneLoaded += OnLoaded;
            try
            {
                foreach (var press in button.Split(' '))
                    Click((LobbyDesktopWindow)Object.FindObjectOfType<LobbyUIManager>().DesktopWindow, press);
                Engine.RunUntil(() => state.IsInGame, 100);
                play(state, hud, system);
            }
            finally
            {
                // The handler is removed even when play throws, so later scene loads don't build
                // match objects.
                SceneManager.sceneLoaded -= OnLoaded;
            }
        }

        [Fact]
        public void TheMatchEndShowsTheSummaryGivesTheProfileItsXpAndDailyTasksAndClosingItReturnsToTheLobby()
        {
            InMatch<TDMGameModeSystem>("QuickPlay", (state, hud, tdm) =>
            {
                Assert.Equal(("ServerMatch", true, "Host"), (state.CurrentMap, hud.gameObject.activeSelf, PlayerServer.GetMyPlayerInstance().Info.Name));
                Assert.IsType<PlayerHudWindow>(hud.DesktopWindow);
                var profile = CombatMaster.View.Player.Profile;
                // Profile XP and battle pass XP are read before the match, so the gain can be
                // compared afterwards.
                var xp = profile.Stats.Experience;
                var pass = profile.Loot._battlePassDatas[0].TotalExperience;
                BattleScene.Join(1, "Guest");
                // A score limit of 1 makes the single kill below end the match.
                tdm.Cvars.ScoreLimit = 1;
                BattleScene.RunToBattle();
                HudScene.Kill(tdm.Players[1].Root, tdm.Players[0].Root);
                // Waits, within the limit of 2000, for the TDM summary to open. The summary
                // reports Victory, and the state has left the game.
                Engine.RunUntil(() => hud.GetComponentInChildren<TDMBattleSummaryWindow>() is { IsOpened: true }, 2000);
                var summary = hud.GetComponentInChildren<TDMBattleSummaryWindow>();
                Assert.True(HudScene.B(summary, "IsWinState(Victory)") && !state.IsInGame);
                // The expected gain is the base kill score from the battle info times 1.5,
                // truncated to uint, plus 500. For example, a kill score of 100 gives 150 + 500 =
                // 650. The profile XP and the first battle pass's total both rise by this same
                // amount.
                var gained = (uint)(GDI.BattleHighlightExtensions.GetScore(GDI.Managers.GameBins.Entities.BattleInfo, new GDI.BattleHighlight(GDI.BattleHighlight.BaseKill)) * 1.5f) + 500;
                Assert.Equal((xp + gained, pass + gained), (profile.Stats.Experience, profile.Loot._battlePassDatas[0].TotalExperience));
                // The first two daily tasks counted one each, and the third counted none.
                Assert.Equal(new[] { 1, 1, 0 }, profile.Quests.GetDailyChallenges().Tasks.Select(task => task.CounterValue));
                // Closing the summary returns to the lobby, with the Launcher current and no TDM
                // system left.
                HudScene.Call(summary, "Close");
                BackInTheLobby();
                Assert.IsType<Launcher.Launcher>(TelnovikApp.Instance.Loader.Current);
                Assert.Null(Object.FindObjectOfType<TDMGameModeSystem>());
            });
        }
    }
}
