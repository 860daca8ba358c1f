/*
 * Builds the lobby UI by hand and checks window navigation, match search, the quit dialog, the
 * bundle promo video and lazy popup loading. Lobby creates the runtime game data, a root with
 * window and popup containers, a desktop window, and ScriptableObject window and popup tables.
 * Each table entry is an asset reference given by path. The root stays inactive while everything
 * is wired and is switched on last, then a few frames run so the desktop opens. Click invokes a
 * bound callable by name and runs five frames. Other test classes reuse both helpers through
 * static imports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.View.UI;
using CombatMaster.View.UI.PopUps;
using CombatMaster.View.UI.Windows;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace CombatMaster.Tests
{
    public class LobbyTests : EngineTest
    {
        /// <summary>
        /// popups hands back the popup container so callers can find popups created under it.
        /// frames sets how many frames run after activation, 5 by default.
        /// </summary>
        internal static LobbyUIManager Lobby(out Transform popups, int frames = 5)
        {
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            var root = new GameObject("LobbyUI", typeof(RectTransform));
            // Components added to an inactive object do not start until it is activated, so the
            // manager starts only after all its fields are wired.
            root.SetActive(false);
            var windows = new GameObject("Windows", typeof(RectTransform)).transform;
            popups = new GameObject("Popups", typeof(RectTransform)).transform;
            windows.SetParent(root.transform);
            popups.SetParent(root.transform);
            var desktop = new GameObject("LobbyDesktop", typeof(RectTransform));
            desktop.SetActive(false);
            (string, object) Ref(string field, string name, string key = "_windowRef") => (field, new (string, object)[] { (key, new AssetRef(name)) });
            var uiWindows = Engine.Wire(ScriptableObject.CreateInstance<UIWindows>(), Ref("FriendsWindow", "ui/windows/friends"),
                Ref("DailyChallengesWindow", "ui/windows/dailychallenges"), Ref("LeaderboardsWindow", "ui/windows/leaderboards"),
                Ref("SettingsWindow", "ui/windows/settings"), Ref("CombatMasterHubWindow", "ui/windows/hub"), Ref("CustomGameWindow", "ui/windows/customgame"));
            var uiPopups = Engine.Wire(ScriptableObject.CreateInstance<UIPopups>(), Ref("_QuitOnDesktopPopup", "ui/popups/QuitOnDesktopPopup", "_popupRef"),
                Ref("_ShopBundlePromoVideoScreen", "ui/popups/ShopBundlePromoVideoScreen", "_popupRef"), Ref("_NewVersionUpdate", "ui/popups/NewVersionUpdate", "_popupRef"),
                Ref("_NoInternetConnection", "ui/popups/NoInternetConnection", "_popupRef"), Ref("_BattlePassPurchasedPopup", "ui/popups/BattlePassPurchasedPopup", "_popupRef"));
            var lobby = Engine.Wire(root.AddComponent<LobbyUIManager>(), ("_windowsContainer", windows), ("_popupsContainer", popups),
                ("_desktopOpener", new (string, object)[] { ("_window", desktop.AddComponent<LobbyDesktopWindow>()) }), ("_windows", uiWindows), ("_popups", uiPopups));
            // A plain SceneDialog object is placed under the popup container before activation.
            // The first test checks that the container's first child is inactive after startup.
            new GameObject("SceneDialog").transform.SetParent(popups);
            root.SetActive(true);
            Engine.Run(frames);
            return lobby;
        }

        internal static void Click(APropertyBindableBehaviour viewModel, string callable)
        {
            // Looks the callable up by name on the view model, so a name with an argument in
            // parentheses selects that overload and value.
            PropertyContext.GetCallAction(viewModel, callable)();
            Engine.Run(5);
        }

        [Fact]
        public void TheDesktopOpensItsWindowsGoesBackSearchesAMatchAndAsksBeforeQuitting()
        {
            var log = new List<string>();
            // The engine log is collected into a list so the search messages can be asserted as
            // text.
            Engine.Log = log.Add;
            var lobby = Lobby(out var popups);
            var desktop = Assert.IsType<LobbyDesktopWindow>(lobby.CurrentWindow);
            Assert.False(popups.GetChild(0).gameObject.activeSelf);

            // Each desktop button must open its own window type, and Back must return to the same
            // desktop instance, not a new one.
            foreach (var (button, window) in new[] { ("OpenFriendsWindow", typeof(FriendsWindow)), ("OpenDailyChallengesWindow", typeof(DailyChallengesWindow)),
                         ("OpenLeaderboardsWindow", typeof(LeaderboardsWindow)), ("OpenSettingsWindow", typeof(SettingsWindow)),
                         ("OpenCombatMasterHubWindow", typeof(CombatMasterHubWindow)), ("OpenCustomGame", typeof(CustomGameWindow)) })
            {
                Click(desktop, button);
                Assert.IsType(window, lobby.CurrentWindow);
                lobby.Back();
                Engine.Run(5);
                Assert.Same(desktop, lobby.CurrentWindow);
            }

            // The league and mode are picked before QuickPlay. The log line then carries the mode,
            // the league and the match name.
            Click(desktop, "SelectMatchLeague(Masters)");
            Click(desktop, "SelectQuickPlayGameMode(TeamDeathMatch)");
            Click(desktop, "QuickPlay");
            Assert.Contains("[lobby] search match: TeamDeathMatch, league Masters, match Team Deathmatch", log);
            // The matchmaking request and the current match info are static on LobbyDesktopWindow,
            // so they can be read without the window instance.
            Assert.True(LobbyDesktopWindow.IsMatchMakingRequested);
            Assert.True(PropertyContext.GetGetFunc<bool>(desktop, "IsMatchLeagueSelected(Masters)")());
            Click(desktop, "SelectMatchLeague(Premier)");
            // This play path logs only the mode and the newly selected league, with no match name,
            // and leaves CurrentMatchInfo null.
            Click(desktop, "CombatMasterCaribbeanPlay");
            Assert.Equal("[lobby] search match: CombatMaster, league Premier", log.Last());
            Assert.Null(LobbyDesktopWindow.CurrentMatchInfo);

            var quits = 0;
            Action quit = () => quits++;
            // Application.quitting is a static event, so the counting handler is removed in
            // finally whatever the asserts do.
            Application.quitting += quit;
            try
            {
                Click(desktop, "QuitOnDesktop");
                // Passing true also searches inactive objects, so the dialog is found whatever its
                // state.
                var dialog = popups.GetComponentInChildren<ChooseDialogPopup>(true);
                Assert.True(dialog.gameObject.activeSelf);
                // Choose(False) closes without quitting. Choose(True) raises quitting once and
                // hides the dialog.
                Click(dialog, "Choose(False)");
                Assert.Equal(0, quits);
                Click(desktop, "QuitOnDesktop");
                Click(dialog, "Choose(True)");
                Assert.Equal(1, quits);
                Assert.False(dialog.gameObject.activeSelf);
            }
            finally
            {
                Application.quitting -= quit;
            }
        }

        [Fact]
        public void ThePromoButtonPlaysTheBundlesPromoVideoOverTheLobbyUntilItEndsAndAKindWithNoBundleDoesNothing()
        {
            var lobby = Lobby(out _);
            // Reading ShopBundlePromoVideoScreen loads the popup under the container, and the test
            // holds it before any click.
            var screen = lobby.Popups().ShopBundlePromoVideoScreen;
            var (black, video) = (screen.transform.Find("_blackScreen").gameObject, screen.GetComponentInChildren<VideoPlayer>(true));
            // Racer leaves the black screen off, which is the kind that does nothing.
            Click(lobby.CurrentWindow, "ClickPromoBundle(Racer)");
            Assert.False(black.activeInHierarchy);
            Click(lobby.CurrentWindow, "ClickPromoBundle(Skull)");
            Assert.True(black.activeInHierarchy);
            // RunUntil returns true only if the condition holds within 100 frames. The video
            // starts, plays the Skull clip, and the black screen hides again once it ends.
            Assert.True(Engine.RunUntil(() => video.isPlaying, 100));
            Assert.Equal("video/promo/skull", video.clip.name);
            Assert.True(Engine.RunUntil(() => !black.activeInHierarchy, 100));
        }

        [Fact]
        public void EachPopupLoadsItsPrefabOnceLazilyUnderTheContainer()
        {
            var popups = ScriptableObject.CreateInstance<UIPopups>();
            // Collects every non-public instance field whose type name starts with PopupRef. Each
            // is wired with ui/popups/ plus the field name minus its first character, so
            // _QuitOnDesktopPopup gets ui/popups/QuitOnDesktopPopup.
            var refs = typeof(UIPopups).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => f.FieldType.Name.StartsWith("PopupRef")).ToList();
            foreach (var field in refs)
                Engine.Wire(popups, (field.Name, new (string, object)[] { ("_popupRef", new AssetRef("ui/popups/" + field.Name.Substring(1))) }));
            popups.Container = new GameObject("Popups").transform;
            // All 32 refs are wired, yet the container is still empty, so nothing loads until a
            // property is read.
            Assert.Equal(32, refs.Count);
            Assert.Equal(0, popups.Container.childCount);

            // Every public property of a Unity object type is read twice. Both reads must return
            // the same instance, parented to the container and inactive.
            foreach (var popup in typeof(UIPopups).GetProperties().Where(p => typeof(UnityEngine.Object).IsAssignableFrom(p.PropertyType)))
            {
                var first = (UnityEngine.Object)popup.GetValue(popups);
                Assert.Same(first, popup.GetValue(popups));
                var go = first as GameObject ?? ((Component)first).gameObject;
                Assert.Same(popups.Container, go.transform.parent);
                Assert.False(go.activeSelf);
            }
            // 32 children after every property is read means one load per ref with no repeats.
            // Only one object in the scene carries the QuitOnDesktopPopup path as its name.
            Assert.Equal(32, popups.Container.childCount);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<GameObject>(true), go => go.name == "ui/popups/QuitOnDesktopPopup");

            var unset = ScriptableObject.CreateInstance<UIPopups>();
            unset.Container = popups.Container;
            // A table with no refs wired returns null instead of loading, even with a container
            // set.
            Assert.Null(unset.RoomIsFull);
            Assert.Same(popups.RoomIsFull.GetComponent<Transform>().parent, unset.Container);
        }
    }
}
