/*
 * Checks two game-mode HUD views against live matches. The CM view alone becomes visible, and it
 * maps health, armor, lives, alive count, weapon-box time and the death zone from a duel. The
 * workout view records a run's time and, on reset, shows that time as last, best and current.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.View.UI.Gameplay;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchModeViewTests : EngineTest
    {
        [Fact]
        public void CmViewShowsItsModeAndTheTdmViewStaysHidden()
        {
            var tdmView = new GameObject("TdmView");
            var cmView = new GameObject("CmView");
            Make<TDMGameModeView>("Tdm", ("_view", tdmView));
            var cm = Make<CMGameModeView>("Cm", ("_view", cmView));
            var (_, host, guest) = Duel<CMGameModeSystem>("Match:0:3");
            Engine.Run(2);
            Assert.True(cmView.activeSelf && !tdmView.activeSelf);
            // Armor at 75 of 150 gives the asserted 0.5. A 25-point hit on host gives 0.75 health
            // and still leaves 3 lives.
            host.ArmorManager.Current = 75;
            host.ArmorManager.Max = 150;
            Kill(host, guest, 25);
            Assert.Equal((0.75f, 0.5f, "2/2", "0:29", true), (Get<float>(cm, "HealthPercent"), Get<float>(cm, "ArmorPercent"),
                S(cm, "AliveCountFormatted"), S(cm, "NextWeaponBoxLeftTime"), B(cm, "IsLivesCount(3)")));
            // A full kill costs one life, so lives go from 3 to 2. The death zone opens only
            // later, within 20000 frames.
            Kill(host, guest);
            Assert.True(B(cm, "IsLivesCount(2)") && !B(cm, "IsDeathZoneActive"));
            Assert.True(Engine.RunUntil(() => B(cm, "IsDeathZoneActive"), 20000));
        }

        [Fact]
        public void WorkoutViewTimesTheRunAndResetMakesItTheBest()
        {
            var view = Make<WorkoutGameModeView>("Workout", ("_roundAnnouncer", new GameObject("Race")));
            StartMatch<WorkoutGameModeSystem>("Match:0:4");
            Engine.Run(2);
            Call(view, "ResetRound"); // in the warm-up: no run to end
            RunToBattle();
            Engine.Run(90);
            Assert.True(B(view, "IsRecording") && GameObject.Find("Race").activeSelf);
            // After 90 battle frames, reset stops the recording. The run's time then becomes last,
            // best and current, each compared on its first five characters.
            Call(view, "ResetRound");
            Engine.Run(2);
            Assert.False(B(view, "IsRecording"));
            Assert.Equal(("00:01", "00:01", "00:01"), (S(view, "LastTimeFormatted")[..5], S(view, "BestTimeFormatted")[..5], S(view, "CurrentTimeFormatted")[..5]));
        }
    }
}
