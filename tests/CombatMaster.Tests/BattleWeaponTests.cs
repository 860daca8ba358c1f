/*
 * Checks battle weapons against game data loaded from Resources. A TDM duel spawns both players
 * with their loadouts. Melee, attachment and bomb views place themselves and react to their data.
 * A scope picks its camera zoom offset. Each test builds its own objects on the fresh engine that
 * EngineTest provides, using BattleScene helpers through the static import.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.View.Battle;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    public class BattleWeaponTests : EngineTest
    {
        /// <summary>
        /// xUnit makes a new instance for every test and EngineTest resets the engine each time, so
        /// the runtime game data is created again before every test.
        /// </summary>
        public BattleWeaponTests() => GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));

        [Fact]
        public void PlayersSpawnWithTheirLoadoutsWeaponsThePrimaryInHand()
        {
            // The profile is set up before Duel spawns the players. The assertions expect the
            // host's Ak to carry a green tracer and the guest's Ak to have none.
            ProfileWithMagazine();
            var (_, host, guest) = Duel<CombatMaster.Battle.GameSession.TDMGameModeSystem>();
            Assert.True(host.Arming.CurrentWeapon.IsEquipped && guest.Arming.CurrentWeapon.IsEquipped);
            Assert.Equal((Ak, Quadania.TracerColor.Green, Ak, Quadania.TracerColor.None),
                (host.Arming.CurrentWeapon.Type, host.Arming.CurrentWeapon.Tracer, guest.Arming.CurrentWeapon.Type, guest.Arming.CurrentWeapon.Tracer));
            // The knife exists but stays inactive, so the search passes true to include inactive
            // children.
            var knife = host.GetComponentInChildren<MeleeWeapon>(true);
            Assert.Equal((EntityType.Parse("Weapon:0:1"), false), (knife.WeaponView.WeaponId, knife.gameObject.activeSelf));
        }

        [Fact]
        public void WeaponsTakeTheirPlaceBlueprintJointsAndEquipSound()
        {
            var hand = new GameObject("Hand").transform;
            var left = Make<OtherWeaponView>("LeftBlade");
            // The blade stays inactive while its mesh child is added. The OtherWeaponView added
            // next therefore gets Awake only when the blade is activated, with the renderer
            // already in place.
            var blade = Inactive("RightBlade");
            var renderer = Child(blade.transform, "Mesh").gameObject.AddComponent<MeshRenderer>();
            renderer.materials = new[] { new Material((Shader)null) };
            var right = blade.AddComponent<OtherWeaponView>();
            blade.SetActive(true);
            var swords = Make<DualMeleeWeapon>("Swords", ("_weaponView", right), ("_leftWeaponView", left),
                ("_customLocalPositionL", new Vector3(-0.2f, 0, 0)), ("_customLocalPositionR", new Vector3(0.2f, 0, 0)), ("_customLocalRotationL", new Vector3(0, 0, 90)));
            // The swords are scaled by 2. Initialize is expected to halve the custom positions:
            // ±0.2 under this scale comes out as ±0.1 local positions, and the left view moves
            // under the hand and becomes WeaponView.
            swords.transform.localScale = new Vector3(2, 2, 2);
            right.transform.SetParent(swords.transform, false);
            var gold = new WeaponData { Id = EntityType.Parse("Weapon:0:1"), Attachments = { EntityType.Parse("Attachment:14:1") } };
            swords.Initialize(new WeaponInitializeParameter { Data = gold, Parent = hand, LocalPosition = Vector3.up });
            Assert.Same(hand, left.transform.parent);
            Assert.Equal((new Vector3(-0.1f, 0, 0), new Vector3(0.1f, 0, 0)), (left.transform.localPosition, right.transform.localPosition));
            Assert.Equal(Quaternion.Euler(0, 0, 90), left.transform.localRotation);
            Assert.Same(left, swords.WeaponView);

            // Forget starts the async update without awaiting it. The colour check right after
            // relies on the detail mask colour being set on the material before the first await.
            right.UpdateWeaponData(gold).Forget();
            Assert.Equal(new Color(1, 0.8f, 0.2f, 1), renderer.materials[0].GetColor(CombatMaster.Battle.WeaponView.DetailMaskColorProp));

            var receiver = Make<HandguardBarrelAttachmentView>("Handguard");
            var scopeJoint = Child(receiver.transform, WeaponInfo.ScopeJointName);
            var muzzle = Child(receiver.transform, "joint_handguard");
            var suppressor = EntityType.Parse("Attachment:4:2");
            // Only the suppressor is listed as a composite muzzle. It resolves to the handguard's
            // muzzle joint, while the other muzzle attachment, Attachment:4:1, gets null.
            Engine.Wire(receiver, ("_scopeJoint", scopeJoint), ("_handguardMuzzleJoint", muzzle), ("_compositeMuzzles", new object[] { suppressor }));
            var laser = Child(scopeJoint, WeaponInfo.LaserJointName);
            Assert.Same(scopeJoint, receiver.GetCachedJoint(EntityType.Parse("Attachment:1:1"), WeaponInfo.ScopeJointName));
            // The laser joint is a child of the scope joint and is found by name, even with a
            // default attachment id.
            Assert.Same(laser, receiver.GetCachedJoint(default, WeaponInfo.LaserJointName));
            Assert.Same(muzzle, receiver.GetCachedJoint(suppressor, WeaponInfo.MuzzleJointName));
            Assert.Null(receiver.GetCachedJoint(EntityType.Parse("Attachment:4:1"), WeaponInfo.MuzzleJointName));

            var source = new GameObject("BombSource").AddComponent<AudioSource>();
            var bomb = Make<SndBomb>("Bomb", ("_audioSource", source), ("_activateAudio", Sound("bomb_on")));
            // Equip runs without being awaited. The activate sound is expected to be playing, and
            // the bomb equipped, straight after the call.
            bomb.Equip(default, true).Forget();
            Assert.True(source.isPlaying && bomb.IsEquipped);
        }

        [Fact]
        public void ScopeZoomsByItsWeaponsOffsetElseItsCategorysElseItsOwn()
        {
            var scope = Make<ScopeAttachmentView>("Scope", ("_defaultCameraZoomOffset", 0.1f),
                ("_cameraCategoryOffsets", new object[] { new (string, object)[] { ("WeaponCategory", WeaponCategory.AssaultRifles), ("Offset", 0.2f) } }),
                ("_cameraWeaponOffsets", new object[] { new (string, object)[] { ("Weapon", Ak), ("Offset", 0.3f) } }));
            var zooms = new List<float>();
            // Traced: Ak matches its own weapon entry (0.3). The second id is expected to match
            // only the category entry (0.2). The third matches neither and falls back to the
            // default (0.1).
            foreach (var weapon in new[] { Ak, EntityType.Parse("Weapon:4:2"), EntityType.Parse("Weapon:2:1") })
            {
                scope.ApplyWeapon(weapon);
                zooms.Add(scope.GetCameraZoomOffset());
            }
            Assert.Equal(new[] { 0.3f, 0.2f, 0.1f }, zooms);
        }
    }
}
