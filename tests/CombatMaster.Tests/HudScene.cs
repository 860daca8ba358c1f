/*
 * Builds a player HUD scene in code for battle UI tests, and offers short ways to read and call
 * view model members by binding path. Build assembles a PlayerUIManager whose desktop opener
 * points at a PlayerHudWindow with its input, XP, gulag, compass and match parts. It also creates
 * a UIWindows asset that names each summary window by asset path. Open activates that tree, runs
 * three frames and returns the desktop window. Summary opens one more window on top, and Kill
 * applies head damage from one player to another.
 */
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using Telnovik.Binding;
using TMPro;
using UnityEngine;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    internal static class HudScene
    {
        public static T Get<T>(APropertyBindableBehaviour vm, string path) => PropertyContext.GetGetFunc<T>(vm, path)();
        public static bool B(APropertyBindableBehaviour vm, string path) => Get<bool>(vm, path);
        public static int I(APropertyBindableBehaviour vm, string path) => Get<int>(vm, path);
        public static string S(APropertyBindableBehaviour vm, string path) => Get<string>(vm, path);
        public static void Call(APropertyBindableBehaviour vm, string path) => PropertyContext.GetCallAction(vm, path)();

        public static RectTransform Rect(Transform parent, string name)
        {
            var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            // Passing false keeps the new rect's local values rather than its world position.
            rect.SetParent(parent, false);
            return rect;
        }

        public static T Under<T>(Transform parent, string name, params (string, object)[] fields) where T : Component =>
            Engine.Wire(Child(parent, name).gameObject.AddComponent<T>(), fields);

        public static PlayerUIManager Build()
        {
            // The root stays inactive until Open, so every part below is wired before any of it is
            // enabled.
            var root = Inactive("PlayerUI");
            var assets = Inactive("Prefabs").transform; // prefabs are assets: scene loads leave them
            Object.DontDestroyOnLoad(assets.gameObject);
            // The HUD window is built under the prefab container rather than the root. The manager
            // reaches it only through the desktop opener wired at the end.
            var hud = Inactive("PlayerHud", assets);
            hud.AddComponent<CanvasGroup>();
            var input = Child(hud.transform, "Input");
            var pickUp = Rect(input, "PickUp").gameObject.AddComponent<PickUpItemButton>();
            var controller = Under<HudInputController>(input, "Controller", ("_joystickView", Under<MovingJoystickView>(input, "Joystick")),
                ("_pickUpWeaponButton", pickUp), ("_clampButtonRect", Rect(input, "Clamp")), ("_openLoadoutDropButton", Rect(input, "LoadoutDrop")));
            controller.gameObject.AddComponent<HudInputBinder>();
            var highlight = Inactive("Highlight", assets);
            highlight.AddComponent<BindableDataStore>();
            Child(highlight.transform, "Text").gameObject.AddComponent<TextMeshProUGUI>();
            var xp = Child(hud.transform, "XP").gameObject;
            xp.AddComponent<CanvasGroup>();
            // The counter makes its highlights from the inactive highlight object, with common,
            // remove and score delays of 0.5, 2 and 0.1.
            Engine.Wire(xp.AddComponent<XPCounter>(), ("_highlightContainer", Child(xp.transform, "Highlights")), ("_highlightPrefab", highlight.GetComponent<BindableDataStore>()),
                ("_highlightCommonDelay", 0.5f), ("_highlightRemoveDelay", 2f), ("_scoreDelay", 0.1f));
            var gulag = Child(hud.transform, "Gulag");
            (string, object) Duelist(string field) => (field, Under<BRPlayerStatsViewModel>(gulag, field));
            var gulagView = Engine.Wire(gulag.gameObject.AddComponent<GulagViewModel>(), ("_currDuelInfo", Child(gulag, "Current").gameObject), ("_nextDuelInfo", Child(gulag, "Next").gameObject),
                Duelist("_currentDuelPlayerA"), Duelist("_currentDuelPlayerB"), Duelist("_nextDuelPlayerA"), Duelist("_nextDuelPlayerB"));
            Engine.Wire(hud.AddComponent<PlayerHudWindow>(), ("_hudInputController", controller), ("_crosshair", Under<Crosshair>(hud.transform, "Crosshair")),
                ("_xpCounter", xp.GetComponent<XPCounter>()), ("_gulagViewModel", gulagView));
            var parts = hud.transform;
            Engine.Wire(Rect(parts, "Compass").gameObject.AddComponent<CompassViewModel>(), ("_miniDegreesParent", Rect(parts, "Degrees")), ("_playersParent", Rect(parts, "Players")),
                ("_playerIndicatorPrefab", Rect(assets, "Mark").gameObject.AddComponent<CompassPlayerIndicator>().gameObject));
            Under<HeightMeterViewModel>(parts, "Height", ("_heightMarker", Rect(parts, "Marker")));
            Under<PingCounter>(parts, "Ping");
            var nuke = Under<NukeScreen>(parts, "Nuke", ("_light", Under<UnityEngine.UI.Image>(parts, "Light")), ("_nukeVideoPlayer", Under<UnityEngine.Video.VideoPlayer>(parts, "Video")));
            nuke.gameObject.SetActive(false);
            Under<MatchScreenUI>(parts, "Screens", ("_nukeScreen", nuke));
            Engine.Wire(Rect(parts, "Marks").gameObject.AddComponent<PlayerIndicatorManager>(), ("_playerIndicatorPrefab", Rect(assets, "Indicator").gameObject.AddComponent<CombatMaster.View.UI.ViewModels.PlayerIndicatorViewModel>()));
            Under<SNDTeamPlayersStatus>(parts, "Snd", ("_sndAnnounceAlives", Under<SNDAnnounceAlivesPlayers>(parts, "Alive", ("_playerTeamText", Under<TextMeshProUGUI>(parts, "Ours")),
                ("_enemyTeamText", Under<TextMeshProUGUI>(parts, "Theirs")))));
            Under<BRPeopleStatsViewModel>(parts, "People");
            Under<CombatMaster.View.UI.ViewModels.BRCashViewModel>(parts, "Cash");
            (string, object) Window(string field, string name) => (field, new (string, object)[] { ("_windowRef", new Telnovik.AssetBundles.AssetRef("ui/windows/" + name)) });
            // Each entry pairs a window field with the asset path it loads from.
            var windows = Engine.Wire(ScriptableObject.CreateInstance<CombatMaster.View.UI.Windows.UIWindows>(), Window("TdmBattleSummaryWindow", "tdmbattlesummary"),
                Window("SndBattleSummaryWindow", "sndbattlesummary"), Window("DsBattleSummaryWindow", "dsbattlesummary"), Window("CmBattleSummaryWindow", "cmbattlesummary"),
                Window("DmBattleSummaryWindow", "dmbattlesummary"), Window("ArBattleSummaryWindow", "arbattlesummary"), Window("AfterActionReportWindow", "afteractionreport"), Window("BRMapWindow", "brmap"));
            // The manager gets a container for opened windows, the window list, and an opener
            // whose window is the HUD, which makes the HUD the desktop window.
            return Engine.Wire(root.AddComponent<PlayerUIManager>(), ("_windowsContainer", Child(root.transform, "Windows")), ("_windows", windows),
                ("_desktopOpener", new (string, object)[] { ("_window", hud.GetComponent<PlayerHudWindow>()) }));
        }

        public static PlayerHudWindow Open()
        {
            var manager = Build();
            manager.gameObject.SetActive(true);
            Engine.Run(3);
            return (PlayerHudWindow)manager.DesktopWindow;
        }

        public static T Summary<T>() where T : Telnovik.UI.UIWindow
        {
            var manager = Open().Manager;
            // The summary window is added inactive under the manager, then shown by Open. Five
            // frames let it finish opening.
            var window = Inactive(typeof(T).Name, manager.transform).AddComponent<T>();
            manager.Open(window);
            Engine.Run(5);
            return window;
        }

        /// <summary>
        /// Hits the victim's head as a shot from the killer's entity, with null and default for the
        /// other arguments. The default amount is 1000.
        /// </summary>
        public static void Kill(PlayerRoot victim, PlayerRoot killer, int damage = 1000) =>
            victim.TakeDamage(killer.entity, null, Photon.Bolt.LagCompensation.BoltHitboxType.Head, default, Quadania.DamageType.Shoot, default, damage);
    }
}
