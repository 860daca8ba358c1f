/*
 * Builds a small battle world in code for the engine tests: a map with spawn groups for every
 * mode, a player prefab with hitboxes, ragdoll and view parts, a current profile, and a Bolt
 * server running a chosen game mode. Objects are created inactive, get their private fields filled
 * by Engine.Wire and only then are activated, so each component's Awake already sees its
 * references. StartMatch must run first: it starts the server, loads game data, builds the map and
 * spawns the mode system. Join adds guests, and RunToBattle steps frames until the session reaches
 * battle play. Duel bundles these calls and returns the system with its first two players.
 */
using System;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.View.Battle;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UdpKit;
using UnityEngine;
using Xunit;

namespace CombatMaster.Tests
{
    internal static class BattleScene
    {
        /// <summary>
        /// Parsed once and shared by every test that needs this weapon type.
        /// </summary>
        public static readonly EntityType Ak = EntityType.Parse("Weapon:4:1");

        /// <summary>
        /// Unity delays Awake for components added to an inactive object until the object is
        /// activated, which gives time to wire fields first. SetParent with false keeps the local
        /// transform values.
        /// </summary>
        public static GameObject Inactive(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// Engine.Wire assigns each (name, value) pair to the field of that name before activation
        /// triggers Awake and OnEnable.
        /// </summary>
        public static T Make<T>(string name, params (string, object)[] fields) where T : Component
        {
            var go = Inactive(name);
            var component = Engine.Wire(go.AddComponent<T>(), fields);
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// Puts a one-second clip (1000 samples at 1000 Hz, one channel) into a library under key 1
        /// and returns an item that plays that key at full volume. The nested tuple arrays describe
        /// the library entries for Engine.Wire.
        /// </summary>
        public static Telnovik.Audio.AudioItem Sound(string clip)
        {
            var library = Engine.Wire(ScriptableObject.CreateInstance<Telnovik.Audio.AudioLibrary>(), ("_clips", new object[]
            {
                new (string, object)[] { ("_name", clip), ("_key", 1), ("_clip", AudioClip.Create(clip, 1000, 1, 1000, false)) }
            }));
            return Engine.Wire(new Telnovik.Audio.AudioItem(), ("_library", library), ("_clip", 1), ("_volume", 1f));
        }

        /// <summary>
        /// The position is local to the parent. With a null parent it is a world position, which
        /// the wall in BattleShotTests relies on.
        /// </summary>
        public static Transform Child(Transform parent, string name, Vector3 position = default)
        {
            var child = new GameObject(name).transform;
            child.SetParent(parent, false);
            child.localPosition = position;
            return child;
        }

        /// <summary>
        /// Adds one PlayerSpawnPoint child per tuple. Team 0 is used for groups that are not split
        /// by team.
        /// </summary>
        private static void Points(Transform group, params (Vector3 position, int team, bool priority)[] points)
        {
            foreach (var (position, team, priority) in points)
                Engine.Wire(Child(group, "Spawn", position).gameObject.AddComponent<PlayerSpawnPoint>(), ("TeamId", team), ("FirstSpawnPriority", priority));
        }

        public static MapLevelDesign Map()
        {
            // The map stays inactive until every level design below has been wired.
            var map = Inactive("Map");
            var tdm = Child(map.transform, "TdmSpawns");
            // Team 1 spawns at x = -20 and team 2 at x = 20, each with its first-spawn priority
            // point at z = 0. The shot tests' impact point at x = -20 lines up with team 1's
            // priority point.
            Points(tdm, (new Vector3(-20, 0, 0), 1, true), (new Vector3(-20, 0, 10), 1, false), (new Vector3(20, 0, 0), 2, true), (new Vector3(20, 0, 10), 2, false));
            var dm = Child(map.transform, "DeathMatchSpawns");
            Points(dm, (new Vector3(0, 0, -30), 0, false), (new Vector3(0, 0, 30), 0, false));
            var drops = Child(map.transform, "LoadoutDrops");
            Child(drops, "Drop", new Vector3(10, 0, 10)).gameObject.AddComponent<LoadoutDropSpawnPoint>();
            var gulagWait = Child(map.transform, "GulagWait");
            var gulagBattle = Child(map.transform, "GulagBattle");
            // Gulag wait and battle spawns lie around x = 100, away from the main spawns.
            Points(gulagWait, (new Vector3(100, 0, 0), 0, false), (new Vector3(102, 0, 0), 0, false));
            Points(gulagBattle, (new Vector3(100, 0, 20), 0, false), (new Vector3(100, 0, 40), 0, false));
            // The battle royale design gets a sky spawn 300 units up, plus the loadout drop and
            // gulag groups.
            var br = Engine.Wire(map.AddComponent<BRMapLevelDesign>(), ("PlayerSkySpawnPoint", Child(map.transform, "Sky", new Vector3(0, 300, 0))), ("_loadoutDropSpawnPointGroup", drops),
                ("_playersGulagWaitSpawnPointsGroup", gulagWait), ("_playersGulagBattleSpawnPointsGroup", gulagBattle));
            // The bomb sits at team 2's priority spawn position (20, 0, 0) and owns its own
            // AudioSource for the plant sound.
            var bombSpawn = Child(map.transform, "BombSpawn", new Vector3(20, 0, 0)).gameObject.AddComponent<OnGroundLootSpawnPoint>();
            var bomb = Child(bombSpawn.transform, "Bomb").gameObject.AddComponent<SndBomb>();
            Engine.Wire(bomb, ("_audioSource", bomb.gameObject.AddComponent<AudioSource>()), ("_bombPlantAudio", Sound("bomb_plant")));
            // Bomb sites are 6 x 4 x 6 trigger boxes: A at z = 20 and B at z = -20.
            GameObject Zone(string name, float z)
            {
                var zone = Child(map.transform, name, new Vector3(0, 0, z)).gameObject.AddComponent<Collider>();
                zone.size = new Vector3(6, 4, 6);
                zone.isTrigger = true;
                return zone.gameObject;
            }
            var snd = Engine.Wire(map.AddComponent<SNDMapLevelDesign>(), ("_playersTdmSpawnPointsGroup", tdm), ("_sndBombSpawnPoint", bombSpawn),
                ("_plantedZoneA", Zone("ZoneA", 20)), ("_plantedZoneB", Zone("ZoneB", -20)));
            // The top-level design reuses the TDM group for workout spawns and holds the BR and
            // SND designs, so one Map call serves every mode.
            var design = Engine.Wire(map.AddComponent<MapLevelDesign>(), ("_playersTdmSpawnPointsGroup", tdm), ("_playersDeathMatchSpawnPointsGroup", dm), ("_playersWorkoutSpawnPointsGroup", tdm),
                ("_brMapLevelDesign", br), ("_sndMapLevelDesign", snd));
            map.SetActive(true);
            // A camera tagged MainCamera is created so that Camera.main lookups find one.
            new GameObject("Camera").AddComponent<Camera>().tag = "MainCamera";
            return design;
        }

        /// <summary>
        /// Each hitbox collider carries a BoltHitbox type so hits can tell body from head.
        /// </summary>
        private static Collider Box(Transform parent, string name, Vector3 center, Vector3 size, BoltHitboxType hitbox)
        {
            var box = Child(parent, name).gameObject.AddComponent<Collider>();
            box.center = center;
            box.size = size;
            box.gameObject.AddComponent<BoltHitbox>().hitboxType = hitbox;
            return box;
        }

        public static GameObject PlayerPrefab()
        {
            var player = Inactive("PlayerPrefab").transform;
            var camera = Child(player, "Camera", new Vector3(0, 1.7f, 0));
            // The body box spans heights 0 to 1.6 and the head box 1.6 to 2.0, so a level shot
            // from the camera at 1.7 lands on the head. Against a guest 10 units ahead, the head
            // box's front face is at z = 9.8.
            var body = Box(player, "Body", new Vector3(0, 0.8f, 0), new Vector3(1, 1.6f, 1), BoltHitboxType.Body).transform;
            Box(player, "Head", new Vector3(0, 1.8f, 0), new Vector3(0.4f, 0.4f, 0.4f), BoltHitboxType.Head);
            var view = Child(player, "View");
            view.gameObject.AddComponent<MeshRenderer>();
            var ragdoll = Child(view, "Ragdoll");
            // Ragdoll bones are plain Rigidbodies under View/Ragdoll, and the player test finds
            // the head by the path Ragdoll/Head.
            Rigidbody Bone(string name) => Child(ragdoll, name).gameObject.AddComponent<Rigidbody>();
            var head = Bone("Head");
            var spine = Bone("Spine");
            Bone("Arm");
            var pose = Child(view, "HeadBone", new Vector3(0, 1.8f, 0));
            // The transform pair links the HeadBone pose to the ragdoll head, which is why the
            // dead player's head appears at height 1.8.
            var playerRagdoll = Engine.Wire(view.gameObject.AddComponent<PlayerRagdoll>(), ("_root", ragdoll.gameObject), ("_headRigidbody", head), ("_spineRigidbody", spine),
                ("_transformPairs", new object[] { new (string, object)[] { ("Joint", pose), ("RagdollJoint", head.transform) } }));
            Engine.Wire(view.gameObject.AddComponent<PlayerMobView>(), ("_playerRagdoll", playerRagdoll), ("_headTransform", pose), ("_chestTransform", Child(view, "Chest", new Vector3(0, 1.3f, 0))));
            Engine.Wire(player.gameObject.AddComponent<PlayerRoot>(), ("body", body), ("_motor", Child(player, "Motor")), ("_lockRoot", camera), ("_impactParticle", Inactive("Impact")));
            player.gameObject.AddComponent<CombatMaster.View.UI.ViewModels.CallingCardViewModel>();
            var watch = Child(camera, "Watch");
            var face = Child(watch, "Face").gameObject;
            face.AddComponent<CombatMaster.View.WatchFaceKillPerDeathViewModel>();
            Engine.Wire(watch.gameObject.AddComponent<CombatMaster.Battle.Gameplay.WatchesWristbandView>(), ("_watchFaces", Child(watch, "Faces")), ("_highlight", Child(watch, "Light").gameObject),
                ("_watchfaceCanvas", face.AddComponent<Canvas>()));
            player.gameObject.AddComponent<PlayerArming>();
            // CameraSpace is the child the turning test reads, and rotationSpeedMax of 360 bounds
            // how fast it turns.
            Engine.Wire(player.gameObject.AddComponent<ThirdPersonRotate>(), ("rotationSpeedMax", 360f), ("cameraSpacePlayerPos", Child(player, "CameraSpace")));
            return player.gameObject;
        }

        /// <summary>
        /// Equipping Attachment:6:1 on the favorite loadout's primary slot must succeed, or the
        /// assertion fails the test here. The profile then becomes the current player profile.
        /// </summary>
        public static void ProfileWithMagazine()
        {
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            var profile = ProfileStorage.NewProfile(null);
            Assert.True(profile.Arsenal.TryEquipAttachment(profile.Arsenal.FavoriteLoadoutIndex, Quadania.LoadoutSlot.Primary, EntityType.Parse("Attachment:6:1")));
            CombatMaster.View.Player.Profile = profile;
        }

        /// <summary>
        /// The mode system is built on an inactive prefab that holds the player prefab, then
        /// instantiated through Bolt. LoadScene passes the match id in a map token. Guests get ids
        /// 1 to guests: a single guest is named "Guest", while several are named "Guest1", "Guest2"
        /// and so on.
        /// </summary>
        public static T StartMatch<T>(string match = "Match:0:1", byte guests = 0) where T : BaseGameModeSystem
        {
            BoltLauncher.StartServer();
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            Map();
            var prefab = Inactive(typeof(T).Name);
            Engine.Wire(prefab.AddComponent<T>(), ("_playerPrefab", PlayerPrefab()));
            var system = BoltNetwork.Instantiate(prefab, null, Vector3.zero, Quaternion.identity).GetComponent<T>();
            BoltNetwork.LoadScene("Warehouse", new BoltMapToken { mapName = "Warehouse", MatchId = EntityType.Parse(match) });
            for (byte id = 1; id <= guests; id++)
                Join(id, guests == 1 ? "Guest" : "Guest" + id);
            return system;
        }

        /// <summary>
        /// Index 0 is taken as the host player and index 1 as the guest that joined.
        /// </summary>
        public static (T system, PlayerRoot host, PlayerRoot guest) Duel<T>(string match = "Match:0:1") where T : BaseGameModeSystem
        {
            var system = StartMatch<T>(match, 1);
            RunToBattle();
            return (system, system.Players[0].Root, system.Players[1].Root);
        }

        /// <summary>
        /// Each guest connects from its own port, 40000 plus its id, so id 1 uses 40001.
        /// </summary>
        public static BoltConnection Join(byte id, string name) =>
            BoltNetwork.Connect(new UdpEndPoint(0x7F000001, (ushort)(40000 + id)), new PlayerConnectData { PlayerId = id, PlayerName = name });

        /// <summary>
        /// Casting to the wrong state type throws InvalidCastException.
        /// </summary>
        public static TState Session<TState>() where TState : IBaseGameModeState => (TState)BoltNetwork.SessionToken;

        /// <summary>
        /// Frames run until the session token is a mode state in the BattlePlay phase.
        /// </summary>
        public static void RunToBattle() => Engine.RunUntil(() => BoltNetwork.SessionToken is IBaseGameModeState { Phase: RoundPhase.BattlePlay });
    }
}
