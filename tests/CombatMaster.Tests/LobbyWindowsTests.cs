/*
 * Tests single lobby windows: settings, controller calibration, cheat options, tabbed leaderboard
 * and hub pages, a league leaderboard list and the hub video. Open<T> builds a small UIManager
 * root, adds the window inactive, wires its fields, then opens it and checks that it reports being
 * open after five frames. A field value that is a Func<GameObject, object> is called with the
 * window's object, so its parts are created as children. Part adds a named RectTransform child
 * with one component, and Make delays that into such a Func. Tab adds a page whose active state is
 * bound to one window member and a button bound to another. Some tests instead go through the full
 * lobby from LobbyTests and the account helpers imported statically.
 */
using System.Globalization;
using System.Linq;
using CombatMaster.View;
using CombatMaster.View.UI;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.Localization;
using CombatMaster.View.UI.PopUps;
using CombatMaster.View.UI.UIInfo;
using CombatMaster.View.UI.Windows;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static CombatMaster.Tests.AccountTests;
using static CombatMaster.Tests.LobbyTests;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class LobbyWindowsTests : EngineTest
    {
        /// <summary>
        /// Every part gets a RectTransform, so it fits under UI parents.
        /// </summary>
        private static T Part<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        private static T Open<T>(params (string, object)[] fields) where T : UIWindow
        {
            var root = new GameObject("UI", typeof(RectTransform));
            // Kept inactive until _windowsContainer is wired, so the manager does not start
            // without its container.
            root.SetActive(false);
            var manager = Engine.Wire(root.AddComponent<UIManager>(), ("_windowsContainer", root.transform));
            root.SetActive(true);
            var go = new GameObject(typeof(T).Name, typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(root.transform);
            var window = go.AddComponent<T>();
            foreach (var (field, value) in fields)
                Engine.Wire(window, (field, value is System.Func<GameObject, object> make ? make(go) : value));
            manager.Open(window);
            Engine.Run(5);
            Assert.True(window.IsOpened);
            return window;
        }

        private static System.Func<GameObject, object> Make<T>(string name) where T : Component => go => Part<T>(go, name);

        [Fact]
        public void SettingsChangeVolumeRegionLanguageDisplayAndResolutionAndResetBindingsOnlyWhenConfirmed()
        {
            // CurrentCulture is process-wide, so it is restored in finally whatever the language
            // change did to it.
            var culture = CultureInfo.CurrentCulture;
            new GameObject("Audio").AddComponent<AudioManager>();
            LocalizationAsset Locale(string code) => Engine.Wire(ScriptableObject.CreateInstance<LocalizationAsset>(), ("_code", code));
            // Field names and codes do not always match: _ua is given the code uk.
            var locales = Engine.Wire(ScriptableObject.CreateInstance<LocalizationInfo>(), ("_de", Locale("de")), ("_en", Locale("en")), ("_es", Locale("es")),
                ("_fr", Locale("fr")), ("_pt", Locale("pt")), ("_ru", Locale("ru")), ("_th", Locale("th")), ("_tr", Locale("tr")), ("_ua", Locale("uk")));
            var jump = new InputAction("Jump");
            jump.AddBinding("<Keyboard>/space", "Keyboard&Mouse");
            jump.AddBinding("<Gamepad>/buttonSouth", "Gamepad");
            // Both bindings are overridden, keyboard to f and gamepad to buttonEast. A
            // keyboard-only reset must clear just the first one.
            jump.ApplyBindingOverride(0, "<Keyboard>/f");
            jump.ApplyBindingOverride(1, "<Gamepad>/buttonEast");
            var settings = Open<SettingsWindow>(("_clientRegionDropdown", Make<TMP_Dropdown>("Region")), ("_dropdownLanguage", Make<TMP_Dropdown>("Language")),
                ("_dropdownDisplayResolution", Make<TMP_Dropdown>("Resolution")), ("m_btnFullScreen", Make<Button>("FullScreen")),
                ("_bindingsResetConfirmPopUp", Make<ChooseDialogPopup>("ResetConfirm")), ("_localizationInfo", locales),
                ("_inputActions", new InputActionAsset { jump }));
            var dropdowns = settings.GetComponentsInChildren<TMP_Dropdown>();
            // the scene hands each dropdown's changes to the window
            dropdowns[0].onValueChanged.AddListener(settings.OnChangeClientRegion);
            dropdowns[1].onValueChanged.AddListener(settings.OnChangeLanguage);
            dropdowns[2].onValueChanged.AddListener(settings.OnChangeDisplayResolution);
            try
            {
                // A volume of 40 sets AudioListener.volume to 0.4, compared to three decimals.
                PropertyContext.GetSetFunc<int>(settings, "OverallVolume")(40);
                Assert.Equal(0.4f, AudioListener.volume, 3);
                Assert.Equal(4, dropdowns[0].options.Count);
                // Region index 2 is stored under the ClientRegion key in PlayerPrefs.
                dropdowns[0].value = 2;
                Assert.Equal(2, PlayerPrefs.GetInt("ClientRegion"));
                dropdowns[1].value = 0;
                Assert.Equal("de", locales.CurrentLocale.Code);
                // Resolution option 0 is 1280 by 720 and is applied to the screen at once.
                dropdowns[2].value = 0;
                Assert.Equal((1280, 720), (Screen.width, Screen.height));

                var mode = Screen.fullScreenMode;
                // The full-screen button is disabled as soon as it is clicked. After two frames
                // the mode has changed and the button is enabled again.
                settings.GetComponentInChildren<Button>().OnPointerClick(null);
                Assert.False(settings.GetComponentInChildren<Button>().interactable);
                Engine.Run(2);
                Assert.NotEqual(mode, Screen.fullScreenMode);
                Assert.True(settings.GetComponentInChildren<Button>().interactable);

                var confirm = settings.GetComponentInChildren<ChooseDialogPopup>(true);
                Click(settings, "ClearBindingOverrides_Keyboard");
                Assert.True(confirm.gameObject.activeSelf);
                // Declining keeps the keyboard override. Confirming resets it to space while the
                // gamepad override to buttonEast stays.
                Click(confirm, "Choose(False)");
                Assert.Equal("<Keyboard>/f", jump.bindings[0].effectivePath);
                Click(settings, "ClearBindingOverrides_Keyboard");
                Click(confirm, "Choose(True)");
                Assert.Equal(new[] { "<Keyboard>/space", "<Gamepad>/buttonEast" }, jump.bindings.Select(b => b.effectivePath));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CalibrationBindsEachControlToTheBitsItChangesAndSkipsLeaveOneUnbound()
        {
            // The current gamepad is static, so it is cleared in finally.
            var pad = Gamepad.current = new Gamepad { name = "Wireless Controller", layout = "HID" };
            try
            {
                var lobby = Lobby(out _);
                // The lobby helper does not wire the calibration window, so its asset reference is
                // added to the window table here.
                Engine.Wire(lobby.Windows(), ("ControllerCalibrationWindow", new (string, object)[] { ("_windowRef", new Telnovik.AssetBundles.AssetRef("ui/windows/controllercalibration")) }));
                Click(lobby.DesktopWindow, "OpenSettingsWindow");
                Click(lobby.CurrentWindow, "OpenControllerCalibrationWindow");
                var window = Assert.IsType<ControllerCalibrationWindow>(lobby.CurrentWindow);
                string Bind(string control) => S(window, "Bind" + control);
                Assert.Equal("Wireless Controller", S(window, "DeviceName"));
                Click(window, "StartCalibration");
                Assert.Equal("A", S(window, "CurrentlyClibratingInputControlName"));
                // Setting bit 0x01 in byte 5 binds A. Moving the byte to 0x03 changes only bit
                // 0x02, which binds B.
                pad.RawReport[5] = 0x01;
                Engine.Run(2);
                pad.RawReport[5] = 0x03;
                Engine.Run(2);
                // Skipping leaves X unbound, shown as "-". Then byte 5 is cleared and byte 6 set
                // to 0x10, which binds Y as [6] 0x10.
                Click(window, "SkipControlBinding");
                pad.RawReport[5] = 0x00;
                pad.RawReport[6] = 0x10;
                Engine.Run(2);
                Assert.Equal(("[5] 0x01", "[5] 0x02", "-", "[6] 0x10"), (Bind("A"), Bind("B"), Bind("X"), Bind("Y")));
                Click(window, "StopCalibration");
                // After StopCalibration a change in byte 7 binds nothing, so Menu stays "-".
                pad.RawReport[7] = 0x01;
                Engine.Run(2);
                Assert.Equal("-", Bind("Menu"));
            }
            finally
            {
                Gamepad.current = null;
            }
        }

        [Fact]
        public void CheatsMuteTheMasterMixerSetTheDragThresholdAndTheTpsMode()
        {
            var mixer = new AudioMixer("Master", new[] { "Master" }, "MasterVolume");
            Engine.Wire(new GameObject("SR").AddComponent<SRMixers>(), ("_masterMixer", mixer));
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var cheats = SRViewCheats.Instance;
            cheats.Mute = true;
            // Muting drives MasterVolume on the master mixer to -80 or lower.
            Assert.True(cheats.Mute && mixer.GetFloat("MasterVolume", out var volume) && volume <= -80f);
            cheats.Mute = false;
            Assert.False(cheats.Mute);
            cheats.PixelDragThreshold = 25;
            // 25 is applied but 0 is not: the event system threshold stays at 25.
            cheats.PixelDragThreshold = 0;
            Assert.Equal(25, EventSystem.current.pixelDragThreshold);
            cheats.EnableTpsMode = true;
            Assert.True(SRInput.EnableTpsMode);
            // The TPS mode flag is static on SRInput, so it is switched back off at the end.
            cheats.EnableTpsMode = false;
        }

        private static (GameObject, Button) Tab(Component window, string tab, string isActive, string select, System.Action<GameObject> parts = null)
        {
            var page = new GameObject(tab, typeof(RectTransform));
            // The page stays inactive while its binder and parts are added, so they are wired
            // before the page starts.
            page.SetActive(false);
            page.transform.SetParent(window.transform);
            Engine.Wire(page.AddComponent<ActiveBinder>(), ("_input", new (string, object)[] { ("_path", isActive) }));
            parts?.Invoke(page);
            page.SetActive(true);
            var button = Part<Button>(window.gameObject, tab + "Button");
            Engine.Wire(button.gameObject.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", select) }));
            return (page, button);
        }

        [Fact]
        public void TabButtonsSwitchTheLeaderboardAndHubPagesAndTheLeagueTabShowsTheProgressInTheLeagueSelected()
        {
            var lobby = Lobby(out _);
            Account("Ida", ("Hardcore", 1500));
            SignIn("Jon", ("Hardcore", 1200));
            Click(lobby.DesktopWindow, "SelectMatchLeague(Hardcore)");
            Click(lobby.DesktopWindow, "OpenLeaderboardsWindow");
            // Assigned inside the parts callback that Tab runs while building the League page,
            // then read in the asserts.
            LeagueProgressViewModel progress = null;
            var (world, _) = Tab(lobby.CurrentWindow, "WorldWide", "IsTabActive(0)", "SelectTab(0)");
            var (league, leagueButton) = Tab(lobby.CurrentWindow, "League", "IsTabActive(4)", "SelectTab(4)", page =>
                Engine.Wire(page.AddComponent<LeagueProgressTab>(), ("_leagueProgress", progress = Part<LeagueProgressViewModel>(page, "Progress"))));
            Engine.Run(2);
            // Tab 0 is active at first. Invoking the League button's click swaps which page is
            // shown.
            Assert.Equal((true, false), (world.activeSelf, league.activeSelf));
            leagueButton.onClick.Invoke();
            Engine.Run(3);
            Assert.Equal((false, true), (world.activeSelf, league.activeSelf));
            // The signed-in account is 2nd of 2 in the selected league, which shows as 100% in the
            // Active state.
            Assert.Equal((2, 2, "100%", "Active"), (I(progress, "MyPosition"), I(progress, "TotalPlayers"), S(progress, "PercentStr"), S(progress, "ViewState")));

            lobby.Back();
            Engine.Run(5);
            Click(lobby.DesktopWindow, "OpenCombatMasterHubWindow");
            // The hub's tabs are keyed by name, not by index. The News page turns on as soon as
            // its button is clicked, with no frames run in between.
            var (news, newsButton) = Tab(lobby.CurrentWindow, "News", "IsTabActive(News)", "OpenTab(News)");
            Engine.Run(2);
            Assert.False(news.activeSelf);
            newsButton.onClick.Invoke();
            Assert.True(news.activeSelf);
        }

        [Fact]
        public void ALeagueTabListsItsPlayersInPlace()
        {
            CombatMaster.GDI.GDInfoRuntime.Create(Resources.Load<CombatMaster.GDI.GDInfo>("GDI/GDInfo"));
            Account("Dan", ("Premier", 900), ("Experience", 2600), ("Platform", 1));
            Account("Eve", ("Premier", 1500));
            SignIn("Fay", ("Premier", 1200));
            // The row template stays inactive and outside the tab. The tab creates one row per
            // player under _content, which here is the tab itself.
            var row = new GameObject("Row", typeof(RectTransform)).AddComponent<LeaderboardPlayerViewModel>();
            row.gameObject.SetActive(false);
            var leaderboards = Open<LeaderboardsWindow>(("_premierLeaderboard", (System.Func<GameObject, object>)(go =>
            {
                var tab = Part<LeaderboardTab>(go, "Premier");
                return Engine.Wire(tab, ("_league", LeagueType.Premier), ("_playerPrefab", row), ("_content", tab.transform));
            })));
            // Rows are ordered by score from highest down, with positions 1 to 3. Only the
            // signed-in account is marked local, and the account with 2600 experience shows level
            // 3 while the others show level 1.
            Assert.Equal(new[] { (1, "Eve", 1500, false, 1), (2, "Fay", 1200, true, 1), (3, "Dan", 900, false, 3) },
                leaderboards.GetComponentInChildren<LeaderboardTab>().GetComponentsInChildren<LeaderboardPlayerViewModel>().Select(p => (I(p, "Position"), S(p, "Nickname"), I(p, "Score"), B(p, "IsLocalPlayer"), I(p, "Level"))));
        }

        [Fact]
        public void TheHubClosesItsVideoAndReloads()
        {
            VideoPlayer player = null;
            var hub = Open<CombatMasterHubWindow>(("_browserHubScreen", Make<BrowserHubScreen>("Browser")));
            var browser = hub.GetComponentInChildren<BrowserHubScreen>();
            player = Part<VideoPlayer>(browser.gameObject, "Video");
            // The clip is given a 60-second length before the video player is wired into the
            // browser screen.
            player.clip = new VideoClip { length = 60 };
            Engine.Wire(browser, ("_videoPlayer", player), ("infoContainer", Part<RectTransform>(browser.gameObject, "Info")));
            player.Play();
            browser.infoContainer.gameObject.SetActive(false);
            Click(hub, "CloseVideoPlayer");
            // Closing stops playback and also deactivates the player's object.
            Assert.False(player.isPlaying || player.gameObject.activeSelf);
            Click(hub, "Reload");
            // Reload turns the info container back on after it was hidden.
            Assert.True(browser.infoContainer.gameObject.activeSelf);
        }
    }
}
