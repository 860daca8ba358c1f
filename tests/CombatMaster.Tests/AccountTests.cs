/*
 * Tests for the lobby's account features: the player-info header, the account window with its XP
 * tokens and renaming, emblem equipping, the operator preview and the emblem's links to other
 * windows. Account creates a PlayFab account through the client API, and SignIn also installs a
 * fresh local profile with that name. Header builds a PlayerInfoViewModel with two bound texts
 * under the lobby's desktop window. Most tests build a lobby with Lobby, register window prefabs
 * with Ref and sign in. They then change the raw profile directly and check the result by reading
 * bound values with Get or by driving commands with Click.
 */
using System;
using System.Linq;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.View.UI;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using PlayFab;
using PlayFab.ClientModels;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CombatMaster.Tests.LobbyTests;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class AccountTests : EngineTest
    {
        /// <summary>
        /// Entity ids used by the tests. The first token turns on profile double XP and the second
        /// weapon double XP, as the header asserts show. Skull is the emblem equipped by default,
        /// and Wolf is the emblem the tests buy.
        /// </summary>
        private static readonly EntityType ProfileToken = EntityType.Parse("Resource:15:3"), WeaponToken = EntityType.Parse("Resource:15:4"),
            Skull = EntityType.Parse("Character:0:1"), Wolf = EntityType.Parse("Character:0:3");

        /// <summary>
        /// Creates a new PlayFab account under a random custom id, then sets its display name and
        /// statistics, with each (name, value) pair becoming one StatisticUpdate. The returned id
        /// is whatever the login result callback stored; if that callback has not run by the time
        /// of return, the result is null. No error callbacks are passed.
        /// </summary>
        internal static string Account(string name, params (string, int)[] statistics)
        {
            string id = null;
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = Guid.NewGuid().ToString(), CreateAccount = true }, result => id = result.PlayFabId, null);
            PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest { DisplayName = name }, null, null);
            PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest
                { Statistics = statistics.Select(s => new StatisticUpdate { StatisticName = s.Item1, Value = s.Item2 }).ToList() }, null, null);
            return id;
        }

        /// <summary>
        /// Makes the same account as Account, then gives LocalProfileController a new local profile
        /// whose nickname is set, so views bound to the profile read this player.
        /// </summary>
        internal static string SignIn(string name, params (string, int)[] statistics)
        {
            var id = Account(name, statistics);
            var profile = ProfileStorage.NewProfile(null);
            profile.Nickname = name;
            LocalProfileController.Instance.SetProfile(profile);
            return id;
        }


        /// <summary>
        /// Builds a wiring pair that sets the named window field's _windowRef to the asset path
        /// ui/windows/ plus name. For example, Ref("EmblemsWindow", "emblems") points EmblemsWindow
        /// at ui/windows/emblems.
        /// </summary>
        private static (string, object) Ref(string field, string name) => (field, new (string, object)[] { ("_windowRef", new AssetRef("ui/windows/" + name)) });

        /// <summary>
        /// Builds a PlayerInfoViewModel with two TextBinder children, bound to
        /// ProfileDoubleXpEndTimeFormat and PlayerName, and returns them as timer and name in that
        /// order. All parts are attached while the header is inactive, and it is activated only
        /// afterwards. Two frames run before the texts are handed back.
        /// </summary>
        internal static PlayerInfoViewModel Header(LobbyUIManager lobby, out Text timer, out Text name)
        {
            var header = new GameObject("PlayerInfo", typeof(RectTransform));
            header.SetActive(false);
            header.transform.SetParent(lobby.DesktopWindow.transform);
            var info = header.AddComponent<PlayerInfoViewModel>();
            var texts = new[] { "ProfileDoubleXpEndTimeFormat", "PlayerName" }.Select(path =>
            {
                var text = new GameObject(path, typeof(RectTransform), typeof(Text));
                text.transform.SetParent(header.transform);
                Engine.Wire(text.AddComponent<TextBinder>(), ("_input", new (string, object)[] { ("_path", path) }));
                return text.GetComponent<Text>();
            }).ToArray();
            header.SetActive(true);
            Engine.Run(2);
            timer = texts[0];
            name = texts[1];
            return info;
        }

        [Fact]
        public void TheHeaderShowsNameLevelXpBarAndTheDoubleXpTimersFromTheProfile()
        {
            var lobby = Lobby(out _);
            SignIn("Hana");
            var raw = LocalProfileController.Instance.Profile.Raw;
            // 1500 experience falls in level 2: the header shows 1000 / 2500 and a bar one third
            // full. The owned but unused token makes IsXpTokensExist true, and the timer reads no
            // time left.
            raw.Stats._experience = 1500;
            raw.Resources.XpTokens.Add(ProfileToken);
            var header = Header(lobby, out var timer, out _);
            Assert.Equal(("Hana", 2, "1000 / 2500", true), (Get<string>(header, "PlayerName"), Get<int>(header, "Level"),
                Get<string>(header, "XpToNextLevelFormat"), Get<bool>(header, "IsXpTokensExist")));
            Assert.Equal(1 / 3f, Get<float>(header, "ExperiencePercent"), 3);
            Assert.Equal("2X XP ends in 0d 0h", timer.text);

            // Only one profile token was added, so the first activation uses it up. The second
            // call returns false, IsXpTokensExist turns false, and weapon double XP stays off.
            Assert.True(LocalProfileController.Instance.ActivateXpToken(ProfileToken));
            Assert.False(LocalProfileController.Instance.ActivateXpToken(ProfileToken));
            Assert.Equal((true, false, false), (Get<bool>(header, "ProfileDoubleXpEnabled"), Get<bool>(header, "WeaponDoubleXpEnabled"), Get<bool>(header, "IsXpTokensExist")));
            // A freshly activated token shows just under an hour left.
            Assert.Equal("2X XP ends in 0h 59m", timer.text);
            // half an hour later, by the server's clock
            var account = new AccountManager();
            // The server time jumps 30 minutes ahead for one frame, in which the timer text is
            // rewritten. The clock is then set back to the current UTC time, and the text read
            // afterwards still holds the 0h 29m written during that frame.
            account.UpdatePreciseTime(AccountManager.PreciseTime.AddMinutes(30).ToString("o"));
            Engine.Run(1);
            account.UpdatePreciseTime(DateTime.UtcNow.ToString("o"));
            Assert.Equal("2X XP ends in 0h 29m", timer.text);

            // The level values are read straight after the raw change, with no frame run. At 12000
            // experience the header shows level 6, a full bar and 0 / 10000.
            raw.Stats._experience = 12000;
            Assert.Equal((6, 1f, "0 / 10000"), (Get<int>(header, "Level"), Get<float>(header, "ExperiencePercent"), Get<string>(header, "XpToNextLevelFormat")));
        }

        [Fact]
        public void TheAccountWindowRenamesListsAndActivatesTokensAndOpensItsSubWindows()
        {
            var lobby = Lobby(out _);
            // Registers the account window and its six sub-windows under their prefab paths, so
            // the buttons clicked below can open them.
            Engine.Wire(lobby.Windows(), Ref("AccountMainWindow", "account"), Ref("AccountLevelsWindow", "accountlevels"), Ref("AccountStatsWindow", "accountstats"),
                Ref("AccountPrestigeWindow", "accountprestige"), Ref("AccountWeaponProgressWindow", "accountweaponprogress"), Ref("EmblemsWindow", "emblems"), Ref("CallingCardsWindow", "callingcards"));
            // A second account named Oleg exists so that renaming to oleg can be refused below.
            Account("Oleg");
            SignIn("Ivan");
            // Two profile tokens and one weapon token, interleaved, for the window to group.
            LocalProfileController.Instance.Profile.Raw.Resources.XpTokens.AddRange(new[] { ProfileToken, WeaponToken, ProfileToken });
            var header = Header(lobby, out _, out var name);
            // The header button opens the account window from its registered prefab. Going back
            // returns to the lobby before a hand-built account window is tested.
            Click(header, "OpenAccountWindow");
            Assert.IsType<AccountMainWindow>(lobby.CurrentWindow);
            lobby.Back();
            Engine.Run(5);
            // the window as its prefab is: its token list and the row it repeats
            var go = new GameObject("Account", typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(lobby.DesktopWindow.transform.parent);
            var tokens = new GameObject("Tokens", typeof(RectTransform)).transform;
            tokens.SetParent(go.transform);
            var row = new GameObject("TokenRow", typeof(RectTransform));
            row.SetActive(false);
            row.transform.SetParent(go.transform);
            // Wires the hand-built window to its token container and its inactive row prefab, then
            // opens it through the lobby.
            var account = Engine.Wire(go.AddComponent<AccountMainWindow>(), ("_tokensContainer", tokens), ("_doubleXpTokenPrefab", row.AddComponent<DoubleXpTokenViewModel>()));
            lobby.Open(account);
            Engine.Run(5);
            DoubleXpTokenViewModel[] Rows() => tokens.GetComponentsInChildren<DoubleXpTokenViewModel>();
            // The window shows one row per token kind with its count: the two profile tokens
            // become ("Double XP", 2) and the weapon token ("Weapon Double XP", 1).
            Assert.Equal(new[] { ("Double XP", 2), ("Weapon Double XP", 1) }, Rows().Select(r => (Get<string>(r, "Name"), r.Count)));

            // Selecting the weapon row activates that token. Its row disappears, leaving the
            // profile row with 2, and the header turns weapon double XP on.
            Click(Rows()[1], "Select");
            Assert.Equal(new[] { 2 }, Rows().Select(r => r.Count));
            Assert.True(Get<bool>(header, "WeaponDoubleXpEnabled"));

            string Status() => Get<string>(account, "Status");
            // " Iv " is four characters long but is still refused with Min3Characters, so the
            // padding does not count.
            account.SubmitName(" Iv ");
            Assert.Equal("Min3Characters", Status());
            // "oleg" differs from the existing Oleg only in case and is still Unavailable.
            account.SubmitName("oleg");
            Assert.Equal("Unavailable", Status());
            // A free name succeeds and reaches the header's PlayerName at once.
            account.SubmitName("Ivan the Great");
            Assert.Equal(("Done", "Ivan the Great"), (Status(), Get<string>(header, "PlayerName")));
            // With the PlayFab credentials forgotten, the rename gets the status Offline and the
            // name stays Ivan the Great.
            PlayFabClientAPI.ForgetAllCredentials();
            account.SubmitName("Ivan II");
            Assert.Equal(("Offline", "Ivan the Great"), (Status(), Get<string>(account, "PlayerName")));

            // Each sub-window button opens its own window type. Back then returns, after five
            // frames, to the same account window instance.
            foreach (var (button, window) in new[] { ("OpenLevelsWindow", typeof(AccountLevelsWindow)), ("OpenStatsWindow", typeof(AccountStatsWindow)),
                         ("OpenPrestigeWindow", typeof(AccountPrestigeWindow)), ("OpenWeaponProgressWindow", typeof(AccountWeaponProgressWindow)),
                         ("OpenEmblemsWindow", typeof(EmblemsWindow)), ("OpenPlayerCardsWindow", typeof(CallingCardsWindow)) })
            {
                Click(account, button);
                Assert.IsType(window, lobby.CurrentWindow);
                lobby.Back();
                Engine.Run(5);
                Assert.Same(account, lobby.CurrentWindow);
            }
            // After leaving the account window, the header's bound name text shows the accepted
            // rename.
            lobby.Back();
            Engine.Run(5);
            Assert.Equal("Ivan the Great", name.text);
        }

        [Fact]
        public void AnEmblemIsEquippedOnlyWhenOwnedAndSelectingItShowsItInThePreview()
        {
            // Creates the runtime game data from the GDInfo resource before any emblem is set up.
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            SignIn("Uma");
            var panel = new GameObject("Equipment");
            panel.SetActive(false);
            var preview = new GameObject("Preview").AddComponent<EmblemViewModel>();
            preview.transform.SetParent(panel.transform);
            // The panel's preview is wired while the panel is inactive. The Wolf tile is also
            // built inactive and set up before it is activated.
            Engine.Wire(panel.AddComponent<EquipmentEmblemViewModel>(), ("_emblemInfo", preview));
            panel.SetActive(true);
            var tile = new GameObject("Wolf");
            tile.SetActive(false);
            var wolf = tile.AddComponent<EmblemViewModel>();
            wolf.Setup(Wolf);
            tile.SetActive(true);
            ref var character = ref LocalProfileController.Instance.Profile.Raw.Character;

            // Wolf is not owned yet, so Equip leaves Skull equipped and the tile's IconState at 0.
            Click(wolf, "Equip");
            Assert.Equal((Skull, 0), (character._equippedEmblem, Get<int>(wolf, "IconState")));
            // After Wolf is bought in the raw profile, RefreshBinding updates the tile. Equip now
            // succeeds, with IconState 2 and EquipState 1.
            character._boughtEmblems.Add(Wolf);
            wolf.RefreshBinding(Wolf);
            Click(wolf, "Equip");
            Assert.Equal((Wolf, 2, 1), (character._equippedEmblem, Get<int>(wolf, "IconState"), Get<int>(wolf, "EquipState")));

            // Selecting marks the tile and stores it in the static CurrentEquipmentRowSelected.
            // The panel's preview then shows Wolf with LevelLockEmblem 3.
            Click(wolf, "SelectEmblem");
            Assert.True(Get<bool>(wolf, "IsSelected"));
            Assert.Equal(Wolf, EmblemViewModel.CurrentEquipmentRowSelected);
            Assert.Equal(("Wolf", 3, 2), (Get<string>(preview, "Name"), Get<int>(preview, "LevelLockEmblem"), Get<int>(preview, "IconState")));
        }

        [Fact]
        public void TheHeaderPreviewsTheEquippedOperatorOnTheLobbysStageAndAnUnknownOneShowsNone()
        {
            // The log is captured so the test can show that an unknown operator logs no exception.
            var log = new System.Collections.Generic.List<string>();
            Engine.Log = log.Add;
            var lobby = Lobby(out _);
            Engine.Wire(lobby.Windows(), Ref("OperatorPreviewWindow", "operatorpreview"));
            SignIn("Kai");
            // The stage has a single spawn point and is handed to the lobby as its
            // OperatorPreview.
            var stage = new GameObject("OperatorPreview").AddComponent<CombatMaster.View.Lobby.OperatorPreview>();
            var spawn = new GameObject("Spawn").transform;
            spawn.SetParent(stage.transform);
            lobby.OperatorPreview = Engine.Wire(stage, ("_operatorSpawns", new[] { spawn }));
            var header = Header(lobby, out _, out _);
            // Opens the preview from the header and returns the Name of the OperatorViewModel
            // inside the opened OperatorsPreviewWindow. For an unknown operator the test expects
            // null.
            string Preview()
            {
                Click(header, "OpenOperatorPreview");
                return Get<string>(Assert.IsType<OperatorsPreviewWindow>(lobby.CurrentWindow).GetComponentInChildren<OperatorViewModel>(), "Name");
            }
            // The equipped operator is Leghar, and the stage's back colour is (0.2, 0.3, 0.4, 1).
            Assert.Equal(("Leghar", new Color(0.2f, 0.3f, 0.4f, 1f)), (Preview(), Get<Color>(stage, "FractionBackColor")));

            lobby.Back();
            Engine.Run(5);
            // An operator id with no data still opens the window, shows no name and leaves no log
            // line starting with Exception.
            LocalProfileController.Instance.Profile.Raw.Character._equippedOperator = EntityType.Parse("Operators:0:99");
            Assert.Null(Preview());
            Assert.DoesNotContain(log, line => line.StartsWith("Exception"));
        }

        [Fact]
        public void AnEmblemsLinksOpenTheBattlePassAndTheDailyChallengesAndAnUnknownViewOpensNothing()
        {
            var lobby = Lobby(out _);
            Engine.Wire(lobby.Windows(), Ref("AccountMainWindow", "account"), Ref("BattlePassWindow", "battlepass"));
            SignIn("Lea");
            Click(Header(lobby, out _, out _), "OpenAccountWindow");
            // The emblem view in the account window is searched for including inactive children.
            var emblem = lobby.CurrentWindow.GetComponentInChildren<EmblemViewModel>(true);
            Click(emblem, "OpenBattlePass");
            Assert.IsType<BattlePassWindow>(lobby.CurrentWindow);
            lobby.Back();
            Engine.Run(5);
            Click(emblem, "OpenDailyChallenges");
            Assert.IsType<DailyChallengesWindow>(lobby.CurrentWindow);
            // An unknown view name opens nothing, so the daily challenges window stays current.
            NavigationSystem.PushView("store", null);
            Engine.Run(2);
            Assert.IsType<DailyChallengesWindow>(lobby.CurrentWindow);
        }
    }
}
