/*
 * Drives one host player through a whole duel. Duel starts a team match with one guest. The host
 * turns toward a root-motion direction and then snaps to a locked rotation. It fires and reloads
 * its rifle while weapon events are recorded, and it sets and clears a camera modifier. The guest
 * then takes lethal head damage, and the test checks that its ragdoll wakes, is thrown along the
 * hit direction and later reports the body drop.
 */
using System.Collections.Generic;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.Battle;
using Cysharp.Threading.Tasks;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    public class BattlePlayerTests : EngineTest
    {
        [Fact]
        public void PlayerTurnsArmsAndFiresThenDiesIntoItsRagdoll()
        {
            var (_, host, guest) = Duel<TDMGameModeSystem>();
            Assert.Equal((PlayerStateType.Normal, 1f), (host.PlayerState, host.Health.GetHealthPercent()));

            var turn = host.transform.Find("CameraSpace");
            host.Movement.RootMotionDirVel = Vector3.right;
            Engine.Frame();
            // One frame turns the player only part of the way: 6 degrees, which matches the
            // rotationSpeedMax of 360 wired in PlayerPrefab over one 1/60 s frame.
            Assert.Equal(6f, Quaternion.Angle(Quaternion.identity, turn.rotation), 2);
            host.Movement.LockRotation = Quaternion.Euler(0, 90, 0);
            Engine.Frame();
            Assert.Equal(Quaternion.Euler(0, 90, 0), host.body.rotation);

            var events = new List<string>();
            host.Arming.OnUseWeapon.Subscribe(() => events.Add("use"));
            host.Arming.OnStartReload.Subscribe(() => events.Add("reload"));
            var rifle = host.Arming.CurrentWeapon;
            Assert.True(host.Arming.UseWeapon());
            // A second call in the same frame is refused, so only one "use" event is recorded
            // before "reload".
            Assert.False(host.Arming.UseWeapon());
            host.Arming.Reload().Forget();
            Assert.Equal(new[] { "use", "reload" }, events);
            // Reload runs as a task that is not awaited, so frames are stepped until the magazine
            // is back to 30.
            Assert.True(Engine.RunUntil(() => rifle.Ammo == 30));
            host.Cam.SetModifier("MinDecay", "80", true);
            // Passing null with false removes the modifier, so TryGetModififedValue then finds
            // nothing for that key.
            host.Cam.SetModifier("MinDecay", null, false);
            Assert.False(host.Cam.Attribute.TryGetModififedValue("MinDecay", out _));

            var ragdoll = guest.MobView.PlayerRagdoll;
            var head = guest.GetComponentInChildren<PlayerRagdoll>().transform.Find("Ragdoll/Head").GetComponent<Rigidbody>();
            // The ragdoll bones stay inactive while the player is alive.
            Assert.False(head.gameObject.activeInHierarchy);
            var dropped = false;
            ragdoll.OnBodyDrop.Subscribe(_ => dropped = true);
            guest.TakeDamage(host.entity, rifle.Data, BoltHitboxType.Head, new HitInfo { Direction = Vector3.forward }, Quadania.DamageType.Shoot, default, 100);
            Assert.True(guest.IsDead && head.gameObject.activeInHierarchy && !head.isKinematic);
            // Speed is the hit direction times 5. Position comes from the PlayerPrefab transform
            // pair that ties the HeadBone pose at height 1.8 to the ragdoll head.
            Assert.Equal(Vector3.forward * 5, head.velocity);
            Assert.Equal(new Vector3(0, 1.8f, 0) + guest.transform.position, head.transform.position);
            // The drop is reported later, within 60 frames.
            Assert.True(Engine.RunUntil(() => dropped, 60));
        }
    }
}
