/*
 * Runs whole matches from lobby buttons and checks the HUD and each mode's end screen. Duel joins
 * one guest and runs to battle before handing the UI and mode system to a test body. Close waits
 * for a summary window, checks its listed flags, closes it and expects the lobby back. Kill takes
 * the victim first and the killer second, as the asserted kill and death counts show. The long HUD
 * test also starts a second match from the lobby, to check that marks and nuke state from the
 * first match do not carry over.
 */
using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.View;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchViewsTests : EngineTest
    {
        [Fact]
        public void TheHudShowsHeadingMarksPingNukeAndWatchOfAMatchFromTheLobbyAndASecondMatchStartsWithOnlyItsOwnMarksAndNoNuke()
        {
            var log = new System.Collections.Generic.List<string>();
            // Every engine log line is captured, so the test can assert at the end that no
            // exception was logged.
            Engine.Log = log.Add;
            AppTests.InMatch<TDMGameModeSystem>("QuickPlay", (state, ui, tdm) =>
            {
                Join(1, "Guest");
                Join(2, "Mate");
                RunToBattle();
                var hud = ui;
                var host = tdm.Players[0].Root;
                var guest = tdm.Players[1].Root;
                // A 90-degree yaw makes the compass read "E". The second match has no such turn
                // and reads "N".
                host.transform.rotation = Quaternion.Euler(0, 90, 0);
                var controller = hud.GetComponentInChildren<HudInputController>();
                // Using the battle perk before any kill must not put the nuke on board.
                Call(controller, "ButtonUseBattlePerk");
                Engine.Frame();
                Assert.False(B(hud.GetComponentInChildren<MatchScreenUI>(), "NukeInboard"));
                // Each pass waits for guest to respawn. Fifteen kills by host and no deaths give a
                // kills-per-death of 15 and put the nuke on board.
                for (var i = 0; i < 15; i++)
                {
                    Kill(guest, host);
                    Engine.RunUntil(() => !guest.IsDead);
                }
                Call(controller, "ButtonUseBattlePerk");
                Call(controller, "ButtonCheckWatch(True)");
                Engine.Run(2);
                var face = host.GetComponentInChildren<WatchFaceKillPerDeathViewModel>();
                Assert.Equal(("E", true, 0, 15f), (S(hud.GetComponentInChildren<CompassViewModel>(), "MainDegree"), B(hud.GetComponentInChildren<MatchScreenUI>(), "NukeInboard"),
                    I(hud.GetComponentInChildren<PingCounter>(), "Ping"), Get<float>(face, "KillsPerDeath")));
                Assert.Equal("Mate", S(hud.GetComponentInChildren<PlayerIndicatorViewModel>(true), "Nickname"));
                // After the perk is used with the nuke on board, 700 frames run before the nuke
                // screen must be showing.
                Engine.Run(700);
                Assert.True(hud.GetComponentInChildren<NukeScreen>(true).gameObject.activeSelf);
                // A score limit of 1 lets the match end, so its summary can be closed and the
                // lobby reached.
                tdm.Cvars.ScoreLimit = 1;
                Close<TDMBattleSummaryWindow>(ui);
                // Starts the second match from the lobby's QuickPlay button, on the same HUD.
                LobbyTests.Click((LobbyDesktopWindow)Object.FindObjectOfType<LobbyUIManager>().DesktopWindow, "QuickPlay");
                Engine.RunUntil(() => state.IsInGame, 100);
                Join(1, "Guest");
                Join(2, "Mate");
                RunToBattle();
                Assert.Equal(("N", false), (S(hud.GetComponentInChildren<CompassViewModel>(), "MainDegree"), hud.GetComponentInChildren<NukeScreen>(true).gameObject.activeSelf));
                // Only one indicator exists, for Mate, so none of the first match's marks remain.
                Assert.Equal(new[] { "Mate" }, hud.GetComponentsInChildren<PlayerIndicatorViewModel>(true).Select(mark => S(mark, "Nickname")));
                Assert.DoesNotContain(log, line => line.Contains("Exception"));
            });
        }

        /// <summary>
        /// Waits up to 20000 frames for window T to open and asserts that each named bool member in
        /// shows is true. It then closes the window and requires the app to be back in the lobby.
        /// </summary>
        private static void Close<T>(PlayerUIManager ui, params string[] shows) where T : Telnovik.UI.UIWindow
        {
            Engine.RunUntil(() => ui.GetComponentInChildren<T>() is { IsOpened: true }, 20000);
            var window = ui.GetComponentInChildren<T>();
            Assert.All(shows, path => Assert.True(B(window, path)));
            Call(window, "Close");
            Assert.True(AppTests.BackInTheLobby());
        }

        /// <summary>
        /// Starts a match of mode T from the named lobby button and joins a single guest. It then
        /// runs to battle and passes the player UI and mode system to play.
        /// </summary>
        private static void Duel<T>(string button, System.Action<PlayerUIManager, T> play) where T : BaseGameModeSystem =>
            AppTests.InMatch<T>(button, (state, ui, mode) =>
            {
                Join(1, "Guest");
                RunToBattle();
                play(ui, mode);
            });

        [Fact]
        public void SndStatusCountsTheAlivePlayersAndItsSummaryShowsAtTheEnd()
        {
            Duel<SNDGameModeSystem>("SearchAndDestroyPlay", (ui, snd) =>
            {
                var status = ui.GetComponentInChildren<SNDTeamPlayersStatus>();
                Engine.Frame();
                // With one player per team, each side counts one alive and there is no plant.
                Assert.Equal((1, 1, true, "None"), (I(status, "PlayerTeamAliveCount"), I(status, "EnemyTeamAliveCount"), B(status, "IsRoundState(Play)"), S(status, "PlantName")));
                Assert.InRange(Get<float>(status, "RoundTimeLeftPercent"), 3.9f, 4f);
                // Guest dies to host, so the enemy count and the "Theirs" label fall to zero.
                Kill(snd.Players[1].Root, snd.Players[0].Root);
                Engine.Frame();
                Assert.Equal((0, "0 ALIVE"), (I(status, "EnemyTeamAliveCount"), status.transform.parent.Find("Theirs").GetComponent<TMPro.TextMeshProUGUI>().text));
                // Needing one round to win lets this round end the match, so the summary shows
                // victory with host on blue.
                snd.Cvars.RoundsToWin = 1;
                Close<SNDBattleSummaryWindow>(ui, "IsWinState(Victory)", "IsPlayerBlueTeam");
            });
        }

        [Fact]
        public void DemonSlayerFromItsLobbyButtonEndsInItsSummary() =>
            Duel<DSGameModeSystem>("DemonSlayerCaribbeanNightPlay", (ui, ds) =>
            {
                // Guest dies to host, and the summary is expected to show the slayers' win.
                Kill(ds.Players[1].Root, ds.Players[0].Root);
                Close<DsBattleSummaryWindow>(ui, "IsSlayersWin", "IsPlayerSlayer", "IsResult(AllDemonsAreRevived)");
            });

        [Fact]
        public void CombatMasterEndsInItsSummary()
        {
            Duel<CMGameModeSystem>("CombatMasterPlay", (ui, cm) =>
            {
                // Each pass waits for guest to respawn and then kills it, until guest has used all
                // Lives.
                for (var i = 0; i < CMGameModeSystem.Lives; i++)
                {
                    Engine.RunUntil(() => !cm.Players[1].Root.IsDead);
                    Kill(cm.Players[1].Root, cm.Players[0].Root);
                }
                Close<CmBattleSummaryWindow>(ui);
            });
        }

        [Fact]
        public void WorkoutEndsInTheReportThenTheLobby() =>
            AppTests.InMatch<WorkoutGameModeSystem>("WorkoutPlay", (state, ui, workout) => Close<AfterActionReportWindow>(ui));

        [Fact]
        public void BattleRoyaleShowsHeightMapPeopleAndCashThenTheReportsTopPlayersAndScoreLines()
        {
            Duel<BRGameModeSystem>("BattleRoyalePlay", (ui, br) =>
            {
                // At the start of battle, the height marker's top anchor sits at 1.
                Assert.Equal(1f, ui.GetComponentInChildren<HeightMeterViewModel>().transform.parent.Find("Marker").GetComponent<RectTransform>().anchorMax.y);
                Call(ui.DesktopWindow, "OpenBRMapWindow");
                Engine.Run(10);
                var map = ui.GetComponentInChildren<BRMapViewModel>(true);
                var people = ui.GetComponentInChildren<BRPeopleStatsViewModel>(true);
                var cash = ui.GetComponentInChildren<BRCashViewModel>(true);
                // The asserted start: two survivors, two teams in solo mode, 100 cash and one
                // other-player icon.
                Assert.Equal((2, 2, 2, true, "Cash", "100", 1), (I(map, "Survivors"), I(map, "Teams"), I(people, "Survivors"), B(people, "IsSoloMode"), S(cash, "Name"), S(cash, "Description"),
                    map.transform.Find("OtherPlayersParent").childCount));
                Kill(br.Players[1].Root, br.Players[0].Root);
                // Two Kill calls on guest count one kill and leave one survivor, and guest's map
                // icon is hidden.
                Kill(br.Players[1].Root, br.Players[0].Root);
                Engine.Run(2);
                Assert.Equal((1, 1, 1, false), (I(people, "Survivors"), I(map, "Kills"), I(people, "Kills"), map.transform.Find("OtherPlayersParent").GetChild(0).gameObject.activeSelf));
                Engine.RunUntil(() => ui.GetComponentInChildren<AfterActionReportWindow>() is { IsOpened: true }, 2000);
                var report = ui.GetComponentInChildren<AfterActionReportWindow>();
                var cards = report.GetComponentsInChildren<NetPlayerInfoViewModel>(true);
                var lines = report.GetComponentsInChildren<PlayerScoreLineViewModel>();
                // Two filled player cards and an empty third. There are two score lines with host
                // first: 1 kill, 0 deaths, score 100.
                Assert.Equal(("Host", "Guest", false, 2), (S(cards[0], "Nickname"), S(cards[1], "Nickname"), B(cards[2], "PlayerExist"), lines.Length));
                Assert.Equal(("Host", 1, 0, 100, "Guest", 0, 1), (S(lines[0], "Nickname"), I(lines[0], "Kills"), I(lines[0], "Death"), I(lines[0], "Score"),
                    S(lines[1], "Nickname"), I(lines[1], "Kills"), I(lines[1], "Death")));
                Close<AfterActionReportWindow>(ui);
            });
        }

        [Fact]
        public void DeathmatchFromQuickPlayIsWonByTheMostKillsWhenTheTimeIsUpAndADeathWithNoAttackerScoresNobody()
        {
            var log = new System.Collections.Generic.List<string>();
            Engine.Log = log.Add;
            Duel<DMGameModeSystem>("SelectQuickPlayGameMode(DeathMatch) QuickPlay", (ui, dm) =>
            {
                var (host, guest) = (dm.Players[0], dm.Players[1]);
                // The two spawns are 60 apart on z, host at -30 and guest at +30.
                Assert.Equal((new Vector3(0, 0, -30), new Vector3(0, 0, 30)), (host.Root.transform.position, guest.Root.transform.position));
                // Damage with no attacker kills guest and scores nobody, yet it still counts among
                // guest's deaths.
                guest.Root.TakeDamage(null, null, Photon.Bolt.LagCompensation.BoltHitboxType.Head, default, Quadania.DamageType.Shoot, default, 1000);
                Kill(host.Root, guest.Root);
                Engine.RunUntil(() => !guest.Root.IsDead);
                Kill(guest.Root, host.Root);
                Engine.RunUntil(() => !guest.Root.IsDead);
                Kill(guest.Root, host.Root);
                // Host killed guest twice (2) and guest killed host once (1). Guest died three
                // times, counting the no-attacker death.
                Assert.Equal((2, 1, 3), (host.Kills, guest.Kills, guest.Deaths));
                Close<DMBattleSummaryWindow>(ui);
                // The log must then carry the deathmatch's end line naming a winner.
                Assert.Contains(log, line => line.StartsWith("[match] Deathmatch over, won"));
            });
        }

        [Fact]
        public void ArmsRaceFromItsLobbyButtonEndsInItsSummaryWithEachPlayersPlaceAndKills() =>
            Duel<DMGameModeSystem>("ArmsRacePlay", (ui, ar) =>
            {
                // Host dies to guest twice and guest dies to host once. Guest is therefore
                // expected first with 2 kills, and host second with 1.
                Kill(ar.Players[0].Root, ar.Players[1].Root);
                Engine.RunUntil(() => !ar.Players[0].Root.IsDead);
                Kill(ar.Players[0].Root, ar.Players[1].Root);
                Kill(ar.Players[1].Root, ar.Players[0].Root);
                Engine.RunUntil(() => ui.GetComponentInChildren<ARBattleSummaryWindow>() is { IsOpened: true }, 20000);
                var lines = ui.GetComponentInChildren<ARBattleSummaryWindow>().GetComponentsInChildren<ArPlayerScoreLineViewModel>();
                Assert.Equal((2, "Guest", 1, 2, "Host", 2, 1), (lines.Length, S(lines[0], "Nickname"), I(lines[0], "PlaceIndex"), I(lines[0], "Kills"),
                    S(lines[1], "Nickname"), I(lines[1], "PlaceIndex"), I(lines[1], "Kills")));
                Close<ARBattleSummaryWindow>(ui);
            });
    }
}
