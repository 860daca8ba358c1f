// The engine's part, and no more: what Unity does with the first scene file. It builds the scene's objects with
// their serialized fields wired, runs the player loop, and passes the player's pointer presses to the UI.
using System;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Audio;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.Windows;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the first scene's objects by hand, then drives the player loop through Engine's Frame,
// Run and RunUntil, with pointer presses sent through ExecuteEvents. Engine.Wire sets the private
// serialized fields named in (name, value) pairs and returns the object it was given; a nested
// pair array fills a serialized sub-object, and an object array fills a list. Objects are mostly
// built inactive, wired, and only then activated, so their Awake and OnEnable already see their
// references. The sceneLoaded handler fills shared locals (button, toggle, slider, ui) when the
// launcher loads and builds the map and mode entity when ServerMatch loads. The script waits for
// the lobby, goes through windows, game data and the profile, then presses Play, and follows
// either the default team deathmatch path or PlayMode for a mode named on the command line.
Engine.Log = Console.WriteLine;

// Assets the scene refers to.
var musicMixer = new AudioMixer("Music", new[] { "Master", "Master/LobbyMusic", "Master/BattleMusic", "Master/BattleLP" }, "LobbyMusicVolume", "BattleMusicVolume");
// Source below indexes FindMatchingGroups with [0] for "Master/UI" and "Master/LobbyMusic", so
// those paths must stay in these group lists or that indexing throws.
var soundMixer = new AudioMixer("Sound", new[] { "Master", "Master/UI", "Master/Battle", "Master/BattleLP" }, "UIVolume", "BattleVolume");
// Length is in samples at 44100 Hz, stereo, so 0.1 s gives 4410 samples and 90 s gives 3,969,000;
// the int cast truncates any fraction of a sample.
AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false);
(string, object)[] ClipInfo(string name, int key, float seconds) => new (string, object)[] { ("_name", name), ("_key", key), ("_clip", Clip(name, seconds)) };
// Each clip entry is a serialized sub-object of name, integer key and clip; keys 1 to 4 are the
// ones Item looks up for the launcher's button, toggle on, toggle off and slider sounds.
var uiLibrary = Engine.Wire(ScriptableObject.CreateInstance<AudioLibrary>(), ("_clips", new object[]
{
    ClipInfo("ui_click", 1, 0.1f), ClipInfo("ui_toggle_on", 2, 0.1f), ClipInfo("ui_toggle_off", 3, 0.1f), ClipInfo("ui_slider", 4, 0.05f)
}));
// A single 90-second clip; the _libs list on the AudioManager pairs this library with musicSource.
var musicLibrary = Engine.Wire(ScriptableObject.CreateInstance<AudioLibrary>(), ("_clips", new object[] { ClipInfo("lobby_theme", 30001, 90f) }));
// An AudioItem names its clip by library and integer key rather than holding the AudioClip, so the
// key must exist in that library's _clips; volume is fixed at 1.
AudioItem Item(AudioLibrary library, int key) => Engine.Wire(new AudioItem(), ("_library", library), ("_clip", key), ("_volume", 1f));

// The first scene: the app root with its loader screens and network, and the audio manager with its sources. Run
// with "offline" to set the network stand-in offline, with "update" to have the title ask for a newer app version, with
// a mode's name to play that mode's match (the lobby's button of the mode, and the mode's entity in the match scene).
var modes = new System.Collections.Generic.Dictionary<string, (string Button, Type System)>
{
    // The key is the command-line word, Button is the ButtonBinder path given to the lobby's
    // PlayButton, and System is the component type put on the mode entity. tdm and dm share
    // QuickPlay and are told apart only by pressing DeathmatchToggle first; ar reuses
    // DMGameModeSystem with its own button path.
    ["tdm"] = ("QuickPlay", typeof(CombatMaster.Battle.GameSession.TDMGameModeSystem)), ["snd"] = ("SearchAndDestroyPlay", typeof(CombatMaster.Battle.GameSession.SNDGameModeSystem)),
    ["br"] = ("BattleRoyalePlay", typeof(CombatMaster.Battle.GameSession.BRGameModeSystem)), ["ds"] = ("DemonSlayerCaribbeanNightPlay", typeof(CombatMaster.Battle.GameSession.DSGameModeSystem)),
    ["cm"] = ("CombatMasterPlay", typeof(CombatMaster.Battle.GameSession.CMGameModeSystem)), ["workout"] = ("WorkoutPlay", typeof(CombatMaster.Battle.GameSession.WorkoutGameModeSystem)),
    ["dm"] = ("QuickPlay", typeof(CombatMaster.Battle.GameSession.DMGameModeSystem)), ["ar"] = ("ArmsRacePlay", typeof(CombatMaster.Battle.GameSession.DMGameModeSystem))
};
// The first argument that is a mode key wins; words such as "offline" or "update" are not keys and
// are skipped. With no mode word, chosenMode is null.
var chosenMode = args.FirstOrDefault(modes.ContainsKey);
// A null choice takes tdm's entry, but chosenMode itself stays null, which later sends the run
// down the default shot path instead of PlayMode.
var (playPath, modeSystem) = modes[chosenMode ?? "tdm"];
if (args.Contains("update")) PlayFab.PlayFabClientAPI.TitleData["AppVersion"] = "1.1.0";
// The app root; its Loader.Current is polled below to tell when the launcher is the running scene.
var app = new GameObject("App").AddComponent<TelnovikApp>();
foreach (var screen in new[] { typeof(LobbyLoaderScreen), typeof(MapLoaderScreen), typeof(NetworkManager) })
{
    // Each child gets a RectTransform, so it can act as a UI screen under the root.
    var child = new GameObject(screen.Name, typeof(RectTransform));
    child.transform.SetParent(app.transform);
    // Both loader screens start hidden and only NetworkManager is active from the start; the
    // screens are found later with GetComponentInChildren(true), which includes inactive objects.
    child.SetActive(screen == typeof(NetworkManager));
    // Only NetworkManager receives a field, _offline, true when "offline" is among the arguments;
    // the loader screens are wired with an empty pair list.
    Engine.Wire(child.AddComponent(screen), screen == typeof(NetworkManager) ? new[] { ("_offline", (object)args.Contains("offline")) } : Array.Empty<(string, object)>());
}

// The battle UI the first scene holds beside the loaders, hidden until a match: the HUD as its manager's desktop (the
// input controller with crouch and jump buttons, the crosshair, the XP counter) and the windows registry whose match
// summaries load from the asset bundles; and the game state manager that Bolt's scene loads reach.
Transform Rect(Transform parent, string name)
{
    // Passing false to SetParent keeps the new rect's local position, rotation and scale instead
    // of preserving its world pose; with a null parent, as Asset<T> passes, the rect stays at the
    // scene root.
    var rect = new GameObject(name, typeof(RectTransform)).transform;
    rect.SetParent(parent, false);
    return rect;
}
// Creates a named child rect under parent, adds T to it, wires the given fields and returns the
// component, so calls can nest one Under inside another's field list.
T Under<T>(Transform parent, string name, params (string, object)[] fields) where T : Component => Engine.Wire(Rect(parent, name).gameObject.AddComponent<T>(), fields);
var playerUI = new GameObject("PlayerUI", typeof(RectTransform));
// Hidden at once, so nothing under PlayerUI starts until something activates it.
playerUI.SetActive(false);
playerUI.transform.SetParent(app.transform);
var hudPrefab = new GameObject("PlayerHud", typeof(RectTransform), typeof(CanvasGroup));
// Kept inactive: it is handed to the PlayerUIManager as its desktop window through _desktopOpener,
// and it is not activated anywhere here.
hudPrefab.SetActive(false);
UnityEngine.Object.DontDestroyOnLoad(hudPrefab); // prefabs are assets: scene loads leave them

var hudInput = Rect(hudPrefab.transform, "Input");
// The joystick, pick-up button and the two rects are siblings of the controller under "Input", not
// its children.
var hudController = Under<HudInputController>(hudInput, "Controller", ("_joystickView", Under<MovingJoystickView>(hudInput, "Joystick")),
    ("_pickUpWeaponButton", Under<PickUpItemButton>(hudInput, "PickUp")), ("_clampButtonRect", Rect(hudInput, "Clamp")), ("_openLoadoutDropButton", Rect(hudInput, "LoadoutDrop")));
hudController.gameObject.AddComponent<HudInputBinder>();
// The names matter: the match code finds "CrouchButton", "JumpButton" and "ShootButton" by name
// under the controller's transform, and each ButtonBinder's _input._path is the action that button
// calls.
foreach (var (name, path) in new[] { ("CrouchButton", "ButtonCrouch"), ("JumpButton", "ButtonJump"), ("ShootButton", "ButtonShoot") })
    Engine.Wire(Under<Button>(hudController.transform, name).gameObject.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", path) }));
// An inactive, persistent template for XP highlights; its BindableDataStore is what
// _highlightPrefab receives, and its text child is what it shows.
var highlight = new GameObject("Highlight", typeof(RectTransform));
highlight.SetActive(false);
UnityEngine.Object.DontDestroyOnLoad(highlight);
Under<TMPro.TextMeshProUGUI>(highlight.transform, "Text");
// The highlights container is a sibling of the counter under the HUD root; the three delays are
// wired exactly as given.
var xpCounter = Under<CombatMaster.View.UI.XPCounter>(hudPrefab.transform, "XP", ("_highlightContainer", Rect(hudPrefab.transform, "Highlights")),
    ("_highlightPrefab", highlight.AddComponent<BindableDataStore>()), ("_highlightCommonDelay", 0.5f), ("_highlightRemoveDelay", 2f), ("_scoreDelay", 0.1f));
xpCounter.gameObject.AddComponent<CanvasGroup>();
// The HUD window on the prefab root ties together the input controller, the crosshair and the XP
// counter, which were all built above.
Engine.Wire(hudPrefab.AddComponent<PlayerHudWindow>(), ("_hudInputController", hudController), ("_crosshair", Under<Crosshair>(hudPrefab.transform, "Crosshair")), ("_xpCounter", xpCounter));
// The HUD's match views: compass, height meter, ping, the match screens with the nuke's, the team's marks, the S&D
// status, the battle royale's people and cash; each finds the match under way and the local player.
var hudParts = hudPrefab.transform;
// Makes a parentless, inactive, persistent object that serves as a prefab. It returns the
// GameObject rather than the component, which is why the player-indicator field below calls
// GetComponent on the result.
GameObject Asset<T>(string name) where T : Component
{
    var asset = Rect(null, name).gameObject;
    asset.SetActive(false);
    UnityEngine.Object.DontDestroyOnLoad(asset);
    return asset.AddComponent<T>().gameObject;
}
// The compass's mini degrees and player marks get their own parent rects; each marked player uses
// the Mark template.
Under<CompassViewModel>(hudParts, "Compass", ("_miniDegreesParent", Rect(hudParts, "Degrees")), ("_playersParent", Rect(hudParts, "Players")), ("_playerIndicatorPrefab", Asset<CompassPlayerIndicator>("Mark")));
// The marker is a sibling named "Marker"; the battle royale branch reaches it with
// transform.parent.Find("Marker") and reads its anchorMax.y, so the name and the sibling placement
// must stay.
Under<HeightMeterViewModel>(hudParts, "Height", ("_heightMarker", Rect(hudParts, "Marker")));
Under<CombatMaster.View.UI.PingCounter>(hudParts, "Ping");
var nukeScreen = Under<NukeScreen>(hudParts, "Nuke", ("_light", Under<Image>(hudParts, "Light")), ("_nukeVideoPlayer", Under<UnityEngine.Video.VideoPlayer>(hudParts, "Video")));
// The nuke screen starts inactive; the team deathmatch branch waits for its isActiveAndEnabled to
// turn true after the battle perk is used.
nukeScreen.gameObject.SetActive(false);
Under<MatchScreenUI>(hudParts, "Screens", ("_nukeScreen", nukeScreen));
Under<CombatMaster.View.UI.PlayerIndicatorManager>(hudParts, "Marks", ("_playerIndicatorPrefab", Asset<CombatMaster.View.UI.ViewModels.PlayerIndicatorViewModel>("Indicator").GetComponent<CombatMaster.View.UI.ViewModels.PlayerIndicatorViewModel>()));
// The S&D status holds the alive announcer, which in turn holds the two team texts.
Under<SNDTeamPlayersStatus>(hudParts, "Snd", ("_sndAnnounceAlives", Under<SNDAnnounceAlivesPlayers>(hudParts, "Alive", ("_playerTeamText", Under<TMPro.TextMeshProUGUI>(hudParts, "Ours")),
    ("_enemyTeamText", Under<TMPro.TextMeshProUGUI>(hudParts, "Theirs")))));
Under<BRPeopleStatsViewModel>(hudParts, "People");
Under<CombatMaster.View.UI.ViewModels.BRCashViewModel>(hudParts, "Cash");
(string, object) BattleWindow(string field, string name) => (field, new (string, object)[] { ("_windowRef", new AssetRef("ui/windows/" + name)) });
// Eight battle windows, each field referring to an asset path under "ui/windows/"; the match code
// waits for TDMBattleSummaryWindow and calls OpenBRMapWindow, so those entries must be present.
var battleWindows = Engine.Wire(ScriptableObject.CreateInstance<UIWindows>(), BattleWindow("TdmBattleSummaryWindow", "tdmbattlesummary"), BattleWindow("SndBattleSummaryWindow", "sndbattlesummary"),
    BattleWindow("DsBattleSummaryWindow", "dsbattlesummary"), BattleWindow("CmBattleSummaryWindow", "cmbattlesummary"), BattleWindow("DmBattleSummaryWindow", "dmbattlesummary"),
    BattleWindow("ArBattleSummaryWindow", "arbattlesummary"), BattleWindow("AfterActionReportWindow", "afteractionreport"), BattleWindow("BRMapWindow", "brmap"));
// The PlayerUIManager sits on the inactive PlayerUI object, with its windows container as a child;
// its desktop is the HUD prefab's PlayerHudWindow.
var hud = Engine.Wire(playerUI.AddComponent<PlayerUIManager>(), ("_windowsContainer", Rect(playerUI.transform, "Windows")), ("_windows", battleWindows),
    ("_desktopOpener", new (string, object)[] { ("_window", hudPrefab.GetComponent<PlayerHudWindow>()) }));
var gameState = new GameObject("GameState");
gameState.SetActive(false);
gameState.transform.SetParent(app.transform);
// GetComponentInChildren(true) is needed here because both loader screens are inactive at this
// point and would otherwise not be found.
var stateManager = Engine.Wire(gameState.AddComponent<GameStateManager>(), ("_mapLoaderScreen", app.GetComponentInChildren<MapLoaderScreen>(true)),
    ("_lobbyLoaderScreen", app.GetComponentInChildren<LobbyLoaderScreen>(true)), ("_playerUIManager", hud));
// Activated only after wiring, so the manager's Awake and OnEnable see the loader screens and the
// HUD manager.
gameState.SetActive(true);

var audio = new GameObject("Audio");
audio.transform.SetParent(app.transform);
// Inactive while the sources are added, so the AudioManager does not enable before its fields are
// set.
audio.SetActive(false);
AudioSource Source(string name, AudioMixer mixer, string group)
{
    var source = new GameObject(name).AddComponent<AudioSource>();
    source.transform.SetParent(audio.transform);
    // FindMatchingGroups returns an array, and [0] takes the first match; a group path that
    // matches nothing throws here.
    source.outputAudioMixerGroup = mixer.FindMatchingGroups(group)[0];
    return source;
}
var uiSource = Source("UISource", soundMixer, "Master/UI");
var musicSource = Source("MusicSource", musicMixer, "Master/LobbyMusic");
Engine.Wire(audio.AddComponent<AudioManager>(), ("_initOnEnable", true), ("_music", musicMixer), ("_sound", soundMixer), ("_uiAudioSource", uiSource),
    ("_libs", new object[]
    {
        new (string, object)[] { ("Library", uiLibrary), ("Source", uiSource) },
        new (string, object)[] { ("Library", musicLibrary), ("Source", musicSource) }
    }));
audio.SetActive(true);

// The launcher scene, built when the launcher loads it: a settings panel's widgets and the lobby UI.
GameObject button = null, toggle = null, slider = null;
LobbyUIManager ui = null;
// Registered before the first frame runs, so it also catches the launcher's first load; scene
// names are compared exactly, and other scenes are only logged.
SceneManager.sceneLoaded += (scene, mode) =>
{
    Console.WriteLine($"[scene] {scene.name} loaded ({mode})");
    if (scene.name == "Launcher") BuildLauncherScene();
    if (scene.name == "ServerMatch") BuildMatchScene();
};
// The widget is built inactive, given its control and a wired sound component, then activated, so
// the sound component's startup sees its audio items; the control itself gets no fields.
GameObject Widget<TWidget, TSound>(string name, params (string, object)[] sound) where TWidget : Component where TSound : Component
{
    var widget = new GameObject(name);
    widget.SetActive(false);
    widget.AddComponent<TWidget>();
    Engine.Wire(widget.AddComponent<TSound>(), sound);
    widget.SetActive(true);
    return widget;
}
void BuildLauncherScene()
{
    // Key 1 is the click clip in uiLibrary.
    button = Widget<Button, EventAudioButtonClick>("ApplyButton", ("_item", Item(uiLibrary, 1)));
    // Keys 2 and 3 are the toggle's on and off clips, which is why the script presses the toggle
    // twice.
    toggle = Widget<Toggle, EventAudioToggle>("VSyncToggle", ("_itemOn", Item(uiLibrary, 2)), ("_itemOff", Item(uiLibrary, 3)));
    // Key 4 is the slider clip.
    slider = Widget<Slider, EventAudioSlider>("VolumeSlider", ("_item", Item(uiLibrary, 4)));

    // The lobby UI: the LobbyUIManager with its windows and popups registries, whose desktop window opens on
    // Awake; the desktop's Friends button calls the desktop through its binder. Windows load from the asset bundles.
    var uiRoot = new GameObject("LobbyUI", typeof(RectTransform));
    uiRoot.SetActive(false);
    var windows = new GameObject("Windows", typeof(RectTransform));
    var popups = new GameObject("Popups", typeof(RectTransform));
    windows.transform.SetParent(uiRoot.transform);
    popups.transform.SetParent(uiRoot.transform);
    (string, object) Asset(string field, string key, string name) => (field, new (string, object)[] { (key, new AssetRef(name)) });
    // The Friends window is opened by the desktop's FriendsButton path; the settings and
    // leaderboards windows are registered only.
    var uiWindows = Engine.Wire(ScriptableObject.CreateInstance<UIWindows>(), Asset("FriendsWindow", "_windowRef", "ui/windows/friends"),
        Asset("SettingsWindow", "_windowRef", "ui/windows/settings"), Asset("LeaderboardsWindow", "_windowRef", "ui/windows/leaderboards"));
    // Popup field names begin with an underscore, unlike the window fields; the update check reads
    // NewVersionUpdate through ui.Popups().
    var uiPopups = Engine.Wire(ScriptableObject.CreateInstance<UIPopups>(), Asset("_QuitOnDesktopPopup", "_popupRef", "ui/popups/QuitOnDesktopPopup"),
        Asset("_NewVersionUpdate", "_popupRef", "ui/popups/NewVersionUpdate"), Asset("_NoInternetConnection", "_popupRef", "ui/popups/NoInternetConnection"));
    var desktopPrefab = new GameObject("LobbyDesktop", typeof(RectTransform));
    // An inactive template; its LobbyDesktopWindow reaches the manager through _desktopOpener.
    desktopPrefab.SetActive(false);
    // Button names must match the Find calls later on: "PlayButton", "FriendsButton" and
    // "DeathmatchToggle".
    void DesktopButton(string name, string path)
    {
        var desktopButton = new GameObject(name, typeof(RectTransform), typeof(Button));
        desktopButton.transform.SetParent(desktopPrefab.transform);
        Engine.Wire(desktopButton.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", path) }));
    }
    DesktopButton("FriendsButton", "OpenFriendsWindow");
    DesktopButton("DeathmatchToggle", "SelectQuickPlayGameMode(DeathMatch)"); // quick play's mode toggle
    // The Play path comes from the chosen mode's entry, or tdm's QuickPlay when no mode is named.
    DesktopButton("PlayButton", playPath);
    ui = Engine.Wire(uiRoot.AddComponent<LobbyUIManager>(), ("_windowsContainer", windows.transform), ("_popupsContainer", popups.transform),
        ("_windows", uiWindows), ("_popups", uiPopups), ("_desktopOpener", new (string, object)[] { ("_window", desktopPrefab.AddComponent<LobbyDesktopWindow>()) }));
    // Logs every window change with the open count, so each Open and Back in the script leaves a
    // line.
    ui.WindowSwitch += window => Console.WriteLine($"[ui] {window.GetType().Name} on top, {ui.CountOpened} open");
    uiRoot.SetActive(true);
}

// The player loop, with the player's presses as the input system would send them.
void Press(GameObject target, Action drag = null)
{
    // A single event object is reused for the whole press, and down, up and click all target the
    // same object.
    var pointer = new PointerEventData(EventSystem.current);
    Console.WriteLine($"-- player presses {target.name}");
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerDownHandler);
    // A frame runs between down and up, so the target sees a held pointer for one frame; for the
    // slider, the drag action changes its value to 0.75 during that hold.
    Engine.Frame();
    drag?.Invoke();
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerUpHandler);
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerClickHandler);
    // The frame after the click lets the handlers' effects, such as a sound starting, take place
    // before the next press.
    Engine.Frame();
}

// Waits until the lobby UI exists, the loader's current scene is the launcher, and the lobby
// loader screen has been hidden again.
Engine.RunUntil(() => ui != null && app.Loader.Current is Launcher.Launcher && !app.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown);
Engine.Run(5);
// Offline is checked before connected, so an offline network reports "offline" even if its
// connected flag were set.
Console.WriteLine($"[app] lobby up at t={Time.time:F2}s: network {(NetworkManager.Instance.IsOffline ? "offline" : NetworkManager.Instance.IsConnected ? "connected" : "connecting")}");
if (args.Contains("update")) Console.WriteLine($"[ui] update info {(ui.Popups().NewVersionUpdate.gameObject.activeSelf ? "shown" : "hidden")}");
// Only in the offline run is Play pressed here, with the network offline; that run stops before
// the match part.
if (args.Contains("offline")) Press(ui.DesktopWindow.transform.Find("PlayButton").gameObject);
Press(ui.DesktopWindow.transform.Find("FriendsButton").gameObject);
Engine.Run(5);
Console.WriteLine("-- player presses Back");
// Back is called directly rather than pressed, and it closes the Friends window opened just above.
ui.Back();
Engine.Run(5);
// Each section is printed as the count of its Infos, in the order listed.
var gdi = GameBins.Entities;
Console.WriteLine("-- game data: " + string.Join(", ", new (string, GdInfoSection)[]
{
    ("operators", gdi.Operators), ("weapons", gdi.Weapons), ("attachments", gdi.Attachments), ("character", gdi.Character), ("resources", gdi.Resources),
    ("loot", gdi.Loot), ("maps", gdi.Map), ("matches", gdi.Matches), ("actors", gdi.Actors), ("perks", gdi.Perks)
}.Select(s => $"{s.Item2.Infos.Count()} {s.Item1}")));
// The weapon is looked up by category, by subcategory (AssaultRifles cast to byte) and by index 1;
// its damage curve is sampled at 0 and 50, and only attachment slots with at least one entry are
// listed.
var ak = gdi.Get<WeaponInfo>(new EntityType(EntityType.Category.Weapon, (byte)WeaponCategory.AssaultRifles, 1));
Console.WriteLine($"-- {ak.name} ({ak.Type}): {ak.Rarity} {ak.SubCategory}, {ak.Rpm} rpm, {ak.DefaultMagCapacity} rounds, damage {ak.Damage.Evaluate(0)}..{ak.Damage.Evaluate(50)}, " +
                  $"reload x{ak.ReloadTypeExtension.ReloadMultiplier}, attachments {string.Join(" ", ak.Attachments.Where(a => a.Value?.Count > 0).Select(a => a.Key))}, UI prefab {ak.UiPrefab.name}");
// The local player's profile: a new one made from the game data, saved to JSON and loaded back.
var profileJson = await CombatMaster.View.Player.Profile.Save();
var profile = await ProfileStorage.Load(profileJson);
var favourite = profile.Arsenal.FavoriteLoadout;
// Falls back to the id's ToString when the game data has no info for it, so unknown items still
// print.
string NameOf(EntityType id) => gdi.FindInfo(id)?.name ?? id.ToString();
// The loadout index is zero-based, so 1 is added for display.
Console.WriteLine($"-- profile: {profileJson.Length} chars of JSON saved, loaded back {(await profile.Save() == profileJson ? "equal" : "different")}; " +
                  $"{profile.Resources.Hard} hard, weapons {string.Join(", ", profile.Arsenal.GetOwnedWeapons().Select(NameOf))}, " +
                  $"loadout {profile.Arsenal.FavoriteLoadoutIndex + 1}: {NameOf(favourite[Quadania.LoadoutSlot.Primary].Item)} + {NameOf(favourite[Quadania.LoadoutSlot.Secondary].Item)}, " +
                  $"daily challenges {string.Join(" ", profile.Quests.GetDailyChallenges().Tasks.Select(task => $"{task.CounterValue}/{task.TargetValue}"))}");
// The lobby's store and weapon select windows, as their prefabs hold them, opened over the desktop.
CombatMaster.View.Player.Profile = profile;
// The EventSystem is created here, before the window presses and the match presses that follow.
new GameObject("EventSystem").AddComponent<EventSystem>();
T Part<T>(Component parent) where T : Component
{
    var part = new GameObject(typeof(T).Name, typeof(RectTransform));
    part.transform.SetParent(parent.transform);
    return part.AddComponent<T>();
}
// A parentless, inactive window object, so it can be wired before ui.Open brings it up.
T Inactive<T>() where T : Component
{
    var part = new GameObject(typeof(T).Name, typeof(RectTransform));
    part.SetActive(false);
    return part.AddComponent<T>();
}
// Reads a binding path on a view model through PropertyContext's getter and calls it at once;
// paths can also be calls, such as "IsWinState(Victory)".
TValue Bound<TValue>(object viewModel, string path) => Telnovik.Binding.PropertyContext.GetGetFunc<TValue>(viewModel, path)();
Console.WriteLine("-- player opens the store's bundles");
var store = Inactive<CombatMaster.View.UI.Windows.StoreWindow>();
Engine.Wire(store, ("_scrollRect", Part<EnhancedUI.EnhancedScroller.EnhancedScroller>(store)), ("_previewSelectedBundle", Part<CombatMaster.View.UI.ViewModels.ShopBundleViewModel>(store)));
// The store opens with a Loot entity type as its argument.
ui.Open(store, new EntityType(EntityType.Category.Loot, 5, 0));
Engine.Run(5);
// The Bundles collection is cast item by item to bundle view models, and each bundle's ItemList to
// loot items, whose names are then printed.
foreach (var bundle in Bound<Telnovik.Binding.Collection>(store, "Bundles").ToList<CombatMaster.View.UI.ViewModels.ShopBundleViewModel>())
    Console.WriteLine($"[store] {Bound<string>(bundle, "Description")}: {Bound<string>(bundle, "PriceFormatted")} ({Bound<string>(bundle, "Label")}), " +
                      string.Join(", ", Bound<Telnovik.Binding.Collection>(bundle, "ItemList").ToList<CombatMaster.GDI.Loot.LootItem>().Select(item => NameOf(item.EntityType))));
ui.Back();
Engine.Run(5);
Console.WriteLine("-- player opens the weapon select for loadout 1's primary slot");
var cell = Inactive<CombatMaster.View.UI.ViewModels.WeaponViewModel>();
Engine.Wire(cell, ("_itemButton", cell.gameObject.AddComponent<Button>()));
var weaponSelect = Inactive<CombatMaster.View.UI.Windows.WeaponSelectWindow>();
Engine.Wire(weaponSelect, ("_weaponStatsViewModel", Part<CombatMaster.View.UI.ViewModels.WeaponStatsViewModel>(weaponSelect)), ("_weaponPrefab", cell),
    ("_weaponsScrollRect", Part<ScrollRect>(weaponSelect)), ("_lethalWeaponsScrollRect", Part<ScrollRect>(weaponSelect)));
// The argument is a tuple of loadout index 0 (the first loadout) and the primary slot.
ui.Open(weaponSelect, ((byte)0, Quadania.LoadoutSlot.Primary));
Engine.Run(5);
Console.WriteLine("[weapons] main: " + string.Join(", ", Bound<Telnovik.Binding.Collection>(weaponSelect, "Weapons").ToList<CombatMaster.View.UI.ViewModels.WeaponViewModel>()
    .Select(weapon => $"{Bound<string>(weapon, "Name")} {weapon.RateOfFire} rpm")));
ui.Back();
Engine.Run(5);
// Sound check: the Apply button (key 1), the toggle twice (on with key 2, then off with key 3),
// and the slider moved to 0.75 (key 4), then sixty frames.
Press(button);
Press(toggle);
Press(toggle);
Press(slider, () => slider.GetComponent<Slider>().value = 0.75f);
Engine.Run(60);
// isPlaying shows whether the UI source is still sounding after those frames.
Console.WriteLine($"frames run: {Time.frameCount}, time: {Time.time:F2}s, UI source playing: {uiSource.isPlaying}");

// The match scene, built when it loads, as its scene file holds it: a map with team and deathmatch spawn points (and the battle royale's
// sky point), a camera, and the mode's entity (team deathmatch unless another is chosen, with the player prefab) that the
// server attaches.
void BuildMatchScene()
{
    var battleMap = new GameObject("Map");
    battleMap.SetActive(false);
    var teamSpawns = new GameObject("TeamSpawns").transform;
    var deathMatchSpawns = new GameObject("DeathMatchSpawns").transform;
    teamSpawns.SetParent(battleMap.transform);
    deathMatchSpawns.SetParent(battleMap.transform);
    // Team 0 goes to the deathmatch group, teams 1 and 2 to the team group: for example, (-20, 0,
    // 1) makes "Spawn1" at x = -20 under TeamSpawns, and (0, 30, 0) makes "Spawn0" at z = 30 under
    // DeathMatchSpawns.
    foreach (var (x, z, team) in new[] { (-20f, 0f, 1), (20f, 0f, 2), (0f, -30f, 0), (0f, 30f, 0) })
    {
        var spawn = new GameObject($"Spawn{team}");
        spawn.transform.SetParent(team == 0 ? deathMatchSpawns : teamSpawns);
        spawn.transform.position = new Vector3(x, 0, z);
        Engine.Wire(spawn.AddComponent<CombatMaster.Battle.PlayerSpawnPoint>(), ("TeamId", team));
    }
    var sky = new GameObject("Sky").transform;
    sky.SetParent(battleMap.transform);
    sky.position = new Vector3(0, 300, 0);
    // The single sky point at height 300 serves as both the sky spawn and the loadout drop group.
    var br = Engine.Wire(battleMap.AddComponent<CombatMaster.Battle.BRMapLevelDesign>(), ("PlayerSkySpawnPoint", sky), ("_loadoutDropSpawnPointGroup", sky));
    var snd = Engine.Wire(battleMap.AddComponent<CombatMaster.Battle.SNDMapLevelDesign>(), ("_playersTdmSpawnPointsGroup", teamSpawns));
    // The workout group reuses the team spawns, and this component holds the battle royale and S&D
    // components as well.
    Engine.Wire(battleMap.AddComponent<CombatMaster.Battle.MapLevelDesign>(), ("_playersTdmSpawnPointsGroup", teamSpawns), ("_playersDeathMatchSpawnPointsGroup", deathMatchSpawns),
        ("_playersWorkoutSpawnPointsGroup", teamSpawns), ("_brMapLevelDesign", br), ("_sndMapLevelDesign", snd));
    battleMap.SetActive(true);
    // The MainCamera tag is what Camera.main looks for.
    new GameObject("MainCamera").AddComponent<Camera>().tag = "MainCamera";
    // The player prefab: its root, arming, body view and calling card, and the wristband's watch with the K/D face.
    var playerPrefab = new GameObject("PlayerPrefab");
    playerPrefab.SetActive(false);
    var eye = new GameObject("Camera").transform;
    eye.SetParent(playerPrefab.transform);
    // A 1 x 1.6 x 1 box centred at height 0.8 spans from 0 to 1.6, so the host's aim at the
    // guest's position plus one unit up lands inside it.
    var body = new GameObject("Body").AddComponent<Collider>();
    body.transform.SetParent(playerPrefab.transform);
    body.center = new Vector3(0, 0.8f, 0);
    body.size = new Vector3(1, 1.6f, 1);
    body.gameObject.AddComponent<Photon.Bolt.LagCompensation.BoltHitbox>();
    Engine.Wire(playerPrefab.AddComponent<CombatMaster.Battle.Gameplay.Player.PlayerRoot>(), ("_lockRoot", eye));
    playerPrefab.AddComponent<CombatMaster.Battle.Gameplay.Player.PlayerArming>();
    playerPrefab.AddComponent<CombatMaster.View.UI.ViewModels.CallingCardViewModel>();
    Under<CombatMaster.Battle.Gameplay.Player.PlayerMobView>(playerPrefab.transform, "View");
    var watch = Rect(eye, "Watch");
    var watchFace = Under<CombatMaster.View.WatchFaceKillPerDeathViewModel>(watch, "Face");
    Engine.Wire(watch.gameObject.AddComponent<CombatMaster.Battle.Gameplay.WatchesWristbandView>(), ("_watchFaces", Rect(watch, "Faces")), ("_highlight", Rect(watch, "Light").gameObject),
        ("_watchfaceCanvas", watchFace.gameObject.AddComponent<Canvas>()));
    var modePrefab = new GameObject(modeSystem.Name);
    modePrefab.SetActive(false);
    // The mode entity receives the player prefab and is instantiated over the network.
    Engine.Wire(modePrefab.AddComponent(modeSystem), ("_playerPrefab", playerPrefab));
    Photon.Bolt.BoltNetwork.Instantiate(modePrefab, null, Vector3.zero, Quaternion.identity);
}

// A match: the player presses Play in the lobby; the lobby hosts the match (Bolt's stand-in, in this process), the
// match scene loads and the game state manager brings up the HUD; a guest joins; the player presses the HUD's buttons.
if (args.Contains("offline")) return;
// dm and tdm share QuickPlay, so the deathmatch toggle is pressed first to tell them apart.
if (chosenMode == "dm") Press(ui.DesktopWindow.transform.Find("DeathmatchToggle").gameObject);
Press(ui.DesktopWindow.transform.Find("PlayButton").gameObject);
// Waits up to 100 frames for the game state manager to report the match and for the HUD desktop to
// exist.
Engine.RunUntil(() => stateManager.IsInGame && hud.DesktopWindow != null, 100);
// A named mode runs PlayMode and ends the script there; with no mode named, the run continues with
// the team deathmatch shot.
if (chosenMode != null)
{
    PlayMode();
    return;
}
var mode = UnityEngine.Object.FindObjectOfType<CombatMaster.Battle.GameSession.TDMGameModeSystem>();
// The guest joins as player 1, named "Guest".
Photon.Bolt.BoltNetwork.Connect(new UdpKit.UdpEndPoint(0x7F000001, 40001), new CombatMaster.Battle.GameSession.PlayerConnectData { PlayerId = 1, PlayerName = "Guest" });
var me = CombatMaster.Battle.Gameplay.Player.PlayerServer.GetMyPlayerInstance();
Console.WriteLine($"[match] {stateManager.CurrentMap}: in game {stateManager.IsInGame}, HUD {hud.DesktopWindow?.GetType().Name}, local player {me.Info}");
foreach (var player in mode.Players) Console.WriteLine($"[battle] {player} on team {player.TeamId} at {player.Root.transform.position}");
// Starts at -1 so that the first phase read differs and is printed, unless a phase has that value.
var lastPhase = (CombatMaster.Battle.RoundPhase)(-1);
bool PhaseIs(CombatMaster.Battle.RoundPhase phase)
{
    var state = (Photon.Bolt.ITDMGameModeDataState)Photon.Bolt.BoltNetwork.SessionToken;
    // Prints only on a change, and assigns lastPhase inside the string; with no session state, the
    // result rests on the last phase seen.
    if (state != null && state.Phase != lastPhase) Console.WriteLine($"[battle] t={Time.time:F0}s {state.Mode} {(lastPhase = state.Phase)}, {state.TimeLeft:F0}s left, {state.BlueTeamKills}:{state.RedTeamKills}");
    return lastPhase == phase;
}
// Runs up to 30000 frames until the round reaches BattlePlay.
Engine.RunUntil(() => PhaseIs(CombatMaster.Battle.RoundPhase.BattlePlay), 30000);
var controls = hud.DesktopWindow.GetComponentInChildren<HudInputController>().transform;
Press(controls.Find("CrouchButton").gameObject);
Press(controls.Find("JumpButton").gameObject);
var input = me.GameSession.InputController;
Console.WriteLine($"[hud] local player input: crouch {input.CrouchMode}, jump {input.IsJumping}");
// The host turns to the guest, as the look input turns the player's camera, and holds the HUD's shoot button: the
// rifle of the host's loadout fires at its rate until the guest falls.
var guest = mode.Players[1].Root;
// Aims the lock root from its position to one unit above the guest's feet, which is mid-body on
// the guest's collider.
me.LockRoot.rotation = Quaternion.LookRotation(guest.transform.position + Vector3.up - me.LockRoot.position);
me.Arming.OnHit.Subscribe(killed => Console.WriteLine($"[battle] {me.Info}'s {me.Arming.CurrentWeapon.Info.name} hits {guest.Info}: health {guest.Health.Current}{(killed ? ", killed" : "")}"));
// The drag action keeps the shoot button held until the guest is dead, or for at most 120 frames;
// the release and click come only after that.
Press(controls.Find("ShootButton").gameObject, () => Engine.RunUntil(() => guest.IsDead, 120));

// The match end: the mode ends it when the time is over; the summary shows, the XP reaches the profile, and the
// player's Continue returns to the launcher and the lobby.
// The battle pass's progress as the profile saves it.
async System.Threading.Tasks.Task<string> BattlePass() =>
    Newtonsoft.Json.Linq.JObject.Parse(await CombatMaster.View.Player.Profile.Save())["Loot"]["_battlePassDatas"][0] is var pass ? $"level {pass["_level"]} + {pass["_experienceOnLevel"]} XP" : null;
// The experience and battle-pass progress are captured before the match ends, to print them as
// before and after values.
var xpBefore = (CombatMaster.View.Player.Profile.Stats.Experience, await BattlePass());
// Waits for the Done phase and an opened TDM summary, up to 30000 frames.
Engine.RunUntil(() => PhaseIs(CombatMaster.Battle.RoundPhase.Done) && hud.GetComponentInChildren<TDMBattleSummaryWindow>()?.IsOpened == true, 30000);
var summary = hud.GetComponentInChildren<TDMBattleSummaryWindow>();
// Each of the three results is tested through the IsWinState binding; the ones that hold are
// joined into the line.
Console.WriteLine($"[summary] {string.Join("", new[] { "Victory", "Defeat", "Draw" }.Where(result => Bound<bool>(summary, $"IsWinState({result})")))} " +
                  $"{Bound<int>(summary, "PlayerTeamKills")}:{Bound<int>(summary, "EnemyTeamKills")}");
Console.WriteLine($"[profile] XP {xpBefore.Item1} -> {CombatMaster.View.Player.Profile.Stats.Experience}, battle pass {xpBefore.Item2} -> {await BattlePass()}");
Console.WriteLine("-- player presses Continue");
// Calling the summary's Close binding plays the part of the Continue button.
Telnovik.Binding.PropertyContext.GetCallAction(summary, "Close")();
Engine.RunUntil(() => app.Loader.Current is Launcher.Launcher && ui != null && ui.DesktopWindow != null && !app.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown, 600);
Console.WriteLine($"[app] back in the lobby at t={Time.time:F0}s: {ui.DesktopWindow.GetType().Name}, in game {stateManager.IsInGame}");

// A chosen mode's match: a guest joins (none in a workout, a match of one) and the HUD's views print; the example
// applies the host's kills itself, as the battle would (the default run shows the shot). In team deathmatch the host's 15th
// kill readies the battle perk: the player presses its button and, the nuke's countdown over, its screen shows; then the
// player holds check-watch. In a battle royale the player presses the map button. The host wins, the mode's summary (the
// after-action report after a battle royale or a workout) shows, and Continue returns to the lobby.
void PlayMode()
{
    // Includes inactive objects, since parts of the HUD, such as the nuke screen, start inactive.
    T View<T>() where T : Component => hud.GetComponentInChildren<T>(true);
    void Call(Component viewModel, string path) => Telnovik.Binding.PropertyContext.GetCallAction(viewModel, path)();
    Photon.Bolt.BoltNetwork.Connect(new UdpKit.UdpEndPoint(0x7F000001, 40001), new CombatMaster.Battle.GameSession.PlayerConnectData { PlayerId = 1, PlayerName = "Guest" });
    var system = (CombatMaster.Battle.GameSession.BaseGameModeSystem)UnityEngine.Object.FindObjectOfType(modeSystem);
    // True only while the session state is a base mode state whose phase is BattlePlay.
    bool Fighting() => Photon.Bolt.BoltNetwork.SessionToken is Photon.Bolt.IBaseGameModeState { Phase: CombatMaster.Battle.RoundPhase.BattlePlay };
    Engine.RunUntil(Fighting, 30000);
    Engine.Run(2);
    var host = system.Players[0].Root;
    // The guest is null when only the host is in the match, as in a workout; Kill and the end loop
    // skip it then.
    var guest = system.Players.Count > 1 ? system.Players[1].Root : null;
    foreach (var player in system.Players) Console.WriteLine($"[battle] {player} on team {player.TeamId} at {player.Root.transform.position}");
    // One head shot from the host with 1000 damage, given directly to the guest.
    void Kill() => guest.TakeDamage(host.entity, null, Photon.Bolt.LagCompensation.BoltHitboxType.Head, default, Quadania.DamageType.Shoot, default, 1000);
    Console.WriteLine($"[hud] t={Time.time:F0}s {system.GetType().Name}: {system.Players.Count} players, compass {Bound<string>(View<CompassViewModel>(), "MainDegree")}, " +
                      $"ping {Bound<int>(View<CombatMaster.View.UI.PingCounter>(), "Ping")} ms, team marks {hud.GetComponentsInChildren<CombatMaster.View.UI.ViewModels.PlayerIndicatorViewModel>(true).Length}");
    if (chosenMode == "snd")
        Console.WriteLine($"[hud] S&D alive {Bound<int>(View<SNDTeamPlayersStatus>(), "PlayerTeamAliveCount")} vs {Bound<int>(View<SNDTeamPlayersStatus>(), "EnemyTeamAliveCount")}");
    if (chosenMode == "br")
    {
        Console.WriteLine($"[hud] height meter {View<HeightMeterViewModel>().transform.parent.Find("Marker").GetComponent<RectTransform>().anchorMax.y:F2} at {host.transform.position.y:F0} m, " +
                          $"people {Bound<int>(View<BRPeopleStatsViewModel>(), "Survivors")} survivors, cash: {Bound<string>(View<CombatMaster.View.UI.ViewModels.BRCashViewModel>(), "Name")} " +
                          Bound<string>(View<CombatMaster.View.UI.ViewModels.BRCashViewModel>(), "Description"));
        Console.WriteLine("-- player presses Map");
        Call(hud.DesktopWindow, "OpenBRMapWindow");
        Engine.Run(10);
        var map = View<BRMapViewModel>();
        Console.WriteLine($"[map] {Bound<int>(map, "Survivors")} survivors, {Bound<int>(map, "Teams")} teams, {map.transform.Find("OtherPlayersParent").childCount} other player marked");
        Call(map.GetComponent<CombatMaster.View.UI.BRMapWindow>(), "Close");
        Engine.Run(5);
    }
    if (chosenMode == "tdm")
    {
        // Fifteen kills, and after each one the loop waits until the guest is alive again, so
        // every kill counts toward the battle perk.
        for (var kill = 0; kill < 15; kill++)
        {
            Kill();
            Engine.RunUntil(() => !guest.IsDead);
        }
        Console.WriteLine($"-- the host killed {guest.Info} 15 times; player presses the battle perk");
        Call(View<HudInputController>(), "ButtonUseBattlePerk");
        Engine.Frame();
        Console.WriteLine($"[hud] nuke inbound: {Bound<string>(View<MatchScreenUI>(), "NukeTimeLeftFormatted")}");
        // Waits for the nuke countdown to finish and its screen to become active, up to 2000
        // frames.
        Engine.RunUntil(() => View<NukeScreen>().isActiveAndEnabled, 2000);
        Console.WriteLine($"[hud] t={Time.time:F0}s nuke screen shown");
        Console.WriteLine("-- player holds check-watch");
        Call(View<HudInputController>(), "ButtonCheckWatch(True)");
        Engine.Run(2);
        Console.WriteLine($"[watch] K/D {Bound<float>(host.GetComponentInChildren<CombatMaster.View.WatchFaceKillPerDeathViewModel>(), "KillsPerDeath")}");
    }
    // The first opened window that is not the HUD desktop counts as the summary.
    Telnovik.UI.UIWindow Summary() => hud.GetComponentsInChildren<Telnovik.UI.UIWindow>().FirstOrDefault(window => window != hud.DesktopWindow && window.IsOpened);
    // Keeps killing the guest while the battle is on and the guest is alive, until a summary opens
    // or 40000 frames pass.
    Engine.RunUntil(() =>
    {
        if (guest != null && Fighting() && !guest.IsDead)
            Kill();
        return Summary() != null;
    }, 40000);
    var summary = Summary();
    Console.WriteLine($"[summary] t={Time.time:F0}s {summary.GetType().Name}");
    // The after-action report lists only the player cards whose PlayerExist binding is true.
    if (summary is CombatMaster.View.UI.Windows.AfterActionReportWindow)
        Console.WriteLine("[report] top: " + string.Join(", ", summary.GetComponentsInChildren<CombatMaster.View.UI.ViewModels.NetPlayerInfoViewModel>(true)
            .Where(card => Bound<bool>(card, "PlayerExist")).Select(card => Bound<string>(card, "Nickname"))) + "; score lines: " +
            string.Join(", ", summary.GetComponentsInChildren<CombatMaster.View.UI.ViewModels.PlayerScoreLineViewModel>()
                .Select(line => $"{Bound<string>(line, "Nickname")} {Bound<int>(line, "Kills")}/{Bound<int>(line, "Death")} score {Bound<int>(line, "Score")}")));
    if (summary is ARBattleSummaryWindow)
        Console.WriteLine("[summary] places: " + string.Join(", ", summary.GetComponentsInChildren<CombatMaster.View.UI.ViewModels.ArPlayerScoreLineViewModel>()
            .Select(line => $"{Bound<int>(line, "PlaceIndex")}. {Bound<string>(line, "Nickname")} {Bound<int>(line, "Kills")} kills")));
    Console.WriteLine("-- player presses Continue");
    Call(summary, "Close");
    // Waits up to 600 frames for the launcher to return, with its desktop shown and the lobby
    // loader screen hidden.
    Engine.RunUntil(() => app.Loader.Current is Launcher.Launcher && ui != null && ui.DesktopWindow != null && !app.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown, 600);
    Console.WriteLine($"[app] back in the lobby at t={Time.time:F0}s: {ui.DesktopWindow.GetType().Name}, in game {stateManager.IsInGame}");
}
