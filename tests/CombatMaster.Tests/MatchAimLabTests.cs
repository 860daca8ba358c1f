/*
 * Drives a workout match through aim-lab objects and checks scoring and target destruction. The
 * first test builds one bubble board with a timer and shoots bubbles by index. It then follows the
 * score, the respawn of a hit bubble, the timer holding while the player stands still, and
 * Restart. The second places four targets, fires the player's weapon, and checks the destroyed
 * percentage the workout view shows before and after a round reset. Each scene object gets its
 * components while inactive and is activated only after its fields are wired.
 */
using System;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchAimLabTests : EngineTest
    {
        [Fact]
        public void InAnAimLabMatchShotsScoreOnBubblesAndDestroyTheirTarget()
        {
            var workout = StartMatch<WorkoutGameModeSystem>("Match:0:4");
            RunToBattle();
            var player = workout.Players[0].Root;
            // A moving motor keeps the timer running; further down the velocity is zeroed and the
            // timer is asserted to hold still.
            var motor = player.Motor.gameObject.AddComponent<Rigidbody>();
            motor.velocity = new Vector3(0.5f, 0, 0);
            var lab = Inactive("Bubbles");
            // The board sits 10 units ahead of the aim root and 1 to the side, inside the 3-wide
            // collider added next.
            lab.transform.position = player.LockRoot.position + new Vector3(1, 0, 10);
            lab.AddComponent<Collider>().size = new Vector3(3, 1, 1);
            var alive = Inactive("Alive");
            var target = Engine.Wire(lab.AddComponent<AimLabTargetView>(), ("_aliveView", alive), ("_destroyedView", Make<ParticlesController>("Debris")));
            var bubbles = Engine.Wire(lab.AddComponent<AimLabBubbles>(), ("_timerTime", 6000f), ("_tickSound", Sound("tick")), ("_startSound", Sound("start")));
            lab.SetActive(true);
            Engine.Frame();
            Call(bubbles, "ShootToBubble(3)");
            Engine.Run(30);
            // A hit on bubble 3 scores 10 and hides that bubble. The board is the only target, so
            // its destruction reads as 100 percent.
            Assert.Equal((10, false), (I(bubbles, "CurrentScore"), B(bubbles, "IsBubbleActive(3)")));
            Assert.Equal((false, false, 100f), (target.IsAlive, alive.activeSelf, workout.MatchInfoExt.VisualState.TargetsDestroyedPercent));
            Engine.Run(40);
            // After 70 frames in all, the hit bubble is back.
            Assert.True(B(bubbles, "IsBubbleActive(3)"));
            // Turning the aim root 90 degrees makes the next shot lower the score from 10 to 5.
            player.LockRoot.rotation = Quaternion.Euler(0, 90, 0);
            Call(bubbles, "ShootToBubble(4)");
            Assert.Equal(5, I(bubbles, "CurrentScore"));
            motor.velocity = Vector3.zero;
            var still = Get<TimeSpan>(bubbles, "Timer");
            Engine.Run(10);
            Assert.Equal(still, Get<TimeSpan>(bubbles, "Timer"));
            Call(bubbles, "Restart");
            // Restart puts the timer back to the 6000 seconds wired into _timerTime.
            Assert.Equal(6000.0, Get<TimeSpan>(bubbles, "Timer").TotalSeconds);
            motor.velocity = new Vector3(0.5f, 0, 0);
            Assert.True(Engine.RunUntil(() => Get<TimeSpan>(bubbles, "Timer") <= TimeSpan.Zero));
            Call(bubbles, "Restart");
            // Once the timer has run out, Restart clears the score and resets the timer.
            Assert.Equal((0, 6000.0), (I(bubbles, "CurrentScore"), Get<TimeSpan>(bubbles, "Timer").TotalSeconds));
        }

        [Fact]
        public void AWorkoutRunResetAfterATargetFellStartsWithEveryTargetUp()
        {
            var view = Make<CombatMaster.View.UI.Gameplay.WorkoutGameModeView>("Workout");
            var workout = StartMatch<WorkoutGameModeSystem>("Match:0:4");
            RunToBattle();
            var host = workout.Players[0].Root;
            for (var x = 0; x < 4; x++)
            {
                var target = Inactive("Target");
                // The targets sit 3 units apart along x and 10 ahead, so one shot fells one of
                // four and reads "25 %".
                target.transform.position = host.LockRoot.position + new Vector3(3 * x, 0, 10);
                target.AddComponent<Collider>();
                Engine.Wire(target.AddComponent<AimLabTargetView>(), ("_aliveView", Inactive("Alive")), ("_destroyedView", Make<ParticlesController>("Debris")));
                target.SetActive(true);
            }
            string Destroyed() => S(view, "TargetsDestroyedFormatted");
            host.Arming.UseWeapon();
            Engine.Frame();
            Assert.Equal("25 %", Destroyed());
            Call(view, "ResetRound");
            Engine.Frame();
            Assert.Equal("0 %", Destroyed());
            // A new start after the reset must not count the fallen target again, and the next
            // shot reads 25 percent once more.
            RunToBattle();
            Engine.Run(30);
            Assert.Equal("0 %", Destroyed());
            host.Arming.UseWeapon();
            Engine.Frame();
            Assert.Equal("25 %", Destroyed());
        }
    }
}
