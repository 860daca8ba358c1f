/*
 * Checks shooting end to end in a team duel where the guest stands 10 units in front of the host.
 * It covers holding and releasing the HUD shoot button, dry fire and automatic reload, and tracer
 * flight with head damage and its global damage event. It also covers wall impacts with surface
 * effects and sounds. Two more tests cover a projectile's lifetime and trail colouring outside a
 * match. Facing and ShootButton set up the scene and HUD, and the returned action presses or
 * releases the button through Unity pointer events.
 */
using System;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.Battle;
using CombatMaster.View.Battle.Projectiles;
using CombatMaster.View.UI.Gameplay;
using Photon.Bolt;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class BattleShotTests : EngineTest
    {
        /// <summary>
        /// Keeps only the latest MakeDamageGlobalEvent, so a test can read the damage and target of
        /// the last hit.
        /// </summary>
        private class Damages : IMakeDamageGlobalEventListener
        {
            public MakeDamageGlobalEvent Last;
            public void OnEvent(MakeDamageGlobalEvent evnt) => Last = evnt;
        }

        /// <summary>
        /// The ParticleSystem is added after Make has activated the object, and tests later find it
        /// with GetComponentInChildren.
        /// </summary>
        private static ParticlesController Effect(string name)
        {
            var effect = Make<ParticlesController>(name);
            effect.gameObject.AddComponent<ParticleSystem>();
            return effect;
        }

        /// <summary>
        /// The profile is set before the duel starts, and the guest is moved straight ahead along
        /// z.
        /// </summary>
        private static (PlayerRoot host, PlayerRoot guest, WeaponBase rifle) Facing()
        {
            ProfileWithMagazine();
            var (_, host, guest) = Duel<TDMGameModeSystem>();
            guest.transform.position = host.transform.position + new Vector3(0, 0, 10);
            return (host, guest, host.Arming.CurrentWeapon);
        }

        private static Action<bool> ShootButton(out HudInputController controller)
        {
            // One frame runs after the binder is wired and before the button is first pressed.
            controller = Open().GetComponentInChildren<HudInputController>();
            var shoot = Rect(controller.transform, "Shoot").gameObject;
            shoot.AddComponent<Button>();
            Engine.Wire(shoot.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", "ButtonShoot") }));
            Engine.Frame();
            // True sends pointer down to the Shoot button, and false sends pointer up.
            return down =>
            {
                if (down)
                    ExecuteEvents.Execute(shoot, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
                else
                    ExecuteEvents.Execute(shoot, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            };
        }

        [Fact]
        public void HoldingTheHudShootButtonFiresTheRifleAtItsRateUntilLetGo()
        {
            var (host, guest, rifle) = Facing();
            var shoot = ShootButton(out var controller);
            shoot(true);
            // Eight frames of holding give two shots. Ammo falls from 30 to 28, and each 47-point
            // hit takes the guest from 100 down to 6.
            Engine.Run(8);
            Assert.True(host.PlayerInput.IsShooting && B(controller, "IsShooting"));
            Assert.Equal((28u, 100 - 2 * 47), (rifle.Ammo, guest.Health.Current));
            shoot(false);
            // After release, twelve more frames pass without a shot, and both the player input and
            // the HUD model stop reporting shooting.
            Engine.Run(12);
            Assert.Equal((28u, false, false), (rifle.Ammo, host.PlayerInput.IsShooting, B(controller, "IsShooting")));
        }

        [Fact]
        public void FiringAnEmptyRifleDryFiresOnceAndReloads()
        {
            var (host, _, rifle) = Facing();
            var shoot = ShootButton(out _);
            shoot(true);
            // The magazine is emptied by holding the button down.
            Assert.True(Engine.RunUntil(() => rifle.Ammo == 0));
            shoot(false);
            // Ten frames pass after release before dry fires are counted.
            Engine.Run(10);
            var dryFires = 0;
            host.Arming.OnDryFire.Subscribe(() => dryFires++);
            shoot(true);
            Engine.Run(10);
            shoot(false);
            // Holding an empty trigger for ten frames counts just one dry fire, and a reload
            // follows without any call to Reload.
            Assert.Equal(1, dryFires);
            Assert.True(Engine.RunUntil(() => rifle.Ammo == 30));
        }

        [Fact]
        public void AShotFliesAsATracerHitsTheHeadInFrontAndShowsItsTracerColour()
        {
            var (host, guest, rifle) = Facing();
            var damages = new Damages();
            BoltNetwork.AddGlobalEventListener(damages);
            // A speed of 300 leaves the tracer visibly mid-flight after one frame.
            var tracer = Make<Bullet>("Tracer", ("_bulletMesh", new GameObject().AddComponent<MeshRenderer>()),
                ("_bulletTrail", new GameObject().AddComponent<TrailRenderer>()), ("_speed", 300f), ("_maxTrailTime", 1f));
            var green = Effect("GreenImpact");
            var impact = Make<FXImpact>("Impact", ("_surfaceImpactTypes", new object[0]),
                ("_bulletImpactTypes", new object[] { new (string, object)[] { ("TracerType", Quadania.TracerColor.Green), ("Impact", green) } }));
            Engine.Wire(rifle, ("_tracer", tracer), ("_impact", impact));

            Assert.True(host.Arming.UseWeapon());
            // The hit is resolved at once inside UseWeapon, before the tracer has moved.
            Assert.Equal(100 - 47, guest.Health.Current);
            Assert.Equal((47, guest.entity.NetworkId), (damages.Last.Damage, damages.Last.Target));
            // The impact lands at (-20, 1.7, 9.8), where the camera height of 1.7 meets the front
            // face of the guest's 0.4-wide head box centred at z = 10.
            Assert.True(green.GetComponentInChildren<ParticleSystem>(true).isPlaying && new Vector3(-20, 1.7f, 9.8f) == impact.transform.position);
            Assert.True(tracer.gameObject.activeSelf);
            Engine.Frame();
            // One frame moves the tracer 5 of the 9.8 units to the target. By the next frame it
            // has finished and is hidden.
            Assert.True(new Vector3(-20, 1.7f, 5f) == tracer.transform.position);
            Engine.Frame();
            Assert.False(tracer.gameObject.activeSelf);
        }

        [Fact]
        public void AWallStopsTheShotAndShowsItsSurfaceWithASoundUnlessSilent()
        {
            var (host, guest, rifle) = Facing();
            // With a null parent the wall sits in world space 5 units ahead of the host, between
            // shooter and guest. Its 4 x 4 x 0.5 box covers the line of fire at height 1.7.
            var wall = Child(null, "Wall", host.transform.position + new Vector3(0, 1, 5)).gameObject;
            wall.AddComponent<Collider>().size = new Vector3(4, 4, 0.5f);
            var surface = wall.AddComponent<HittableSurface>();
            surface.Type = HittableSurface.SurfaceType.Brick;
            surface.IsSilence = true;
            var source = new GameObject("ImpactSource").AddComponent<AudioSource>();
            var brick = Effect("BrickImpact");
            Engine.Wire(rifle, ("_impact", Make<FXImpact>("Impact", ("_source", source), ("_bulletImpactTypes", new object[0]),
                ("_surfaceImpactTypes", new object[] { new (string, object)[] { ("Type", surface.Type), ("Impact", brick), ("Sounds", new object[] { Sound("brick") }) } }))));

            // The guest keeps full health. The brick effect plays, but the silent surface keeps
            // the audio source quiet.
            host.Arming.UseWeapon();
            Assert.Equal(100, guest.Health.Current);
            Assert.True(brick.GetComponentInChildren<ParticleSystem>(true).isPlaying && !source.isPlaying);
            // Ten frames pass so that the next UseWeapon is allowed.
            Engine.Run(10);
            surface.IsSilence = false;
            host.Arming.UseWeapon();
            Assert.True(source.isPlaying);
        }

        [Fact]
        public void AProjectileIsGoneTwoSecondsAfterItAttached()
        {
            // Uses a bare server and a Bolt-spawned ProjectileBase, with no match running.
            BoltLauncher.StartServer();
            var prefab = Inactive("Rocket");
            prefab.AddComponent<ProjectileBase>();
            var rocket = BoltNetwork.Instantiate(prefab, null, Vector3.zero, Quaternion.identity);
            // The rocket is still present after 110 frames but destroyed by 125, and a destroyed
            // Unity object compares as false.
            Engine.Run(110);
            Assert.True(rocket);
            Engine.Run(15);
            Assert.False(rocket);
        }

        [Fact]
        public void TrailsTakeTheColourOfTheFirstTrailAndShowOnlyWhenOn()
        {
            var go = Inactive("Trails");
            var trails = new[] { Child(go.transform, "A").gameObject.AddComponent<TrailRenderer>(), Child(go.transform, "B").gameObject.AddComponent<TrailRenderer>() };
            foreach (var trail in trails)
                trail.material = new Material((Shader)null);
            trails[0].material.SetColor("_Color", Color.red);
            // The controller is wired on an inactive object, so Awake runs on activation with its
            // fields already set.
            var controller = Engine.Wire(go.AddComponent<TrailController>(), ("_trailRenderers", trails), ("_moveOffset", 0.5f), ("_activateOnAwake", true));
            go.SetActive(true);
            // On activation the second trail copies the first trail's red colour and is moved 0.5
            // forward, but it stays disabled until a frame has passed.
            Assert.True(Color.red == trails[1].material.GetColor("_Color") && !trails[1].enabled);
            Assert.Equal(new Vector3(0, 0, 0.5f), trails[1].transform.position);
            Engine.Frame();
            Assert.True(trails[1].enabled && trails[1].gameObject.activeSelf);
            // Turning trails off deactivates each trail's GameObject.
            controller.UpdateTrails(false);
            Assert.False(trails[0].gameObject.activeSelf || trails[1].gameObject.activeSelf);
        }
    }
}
