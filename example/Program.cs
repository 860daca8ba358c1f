// The engine's part, and no more: what Unity does with the first scene file. It builds the scene's objects with
// their serialized fields wired, runs the player loop, and passes the player's pointer presses to the UI.
using System;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Audio;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Windows;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.Log = Console.WriteLine;

// Assets the scene refers to.
var musicMixer = new AudioMixer("Music", new[] { "Master", "Master/LobbyMusic", "Master/BattleMusic", "Master/BattleLP" }, "LobbyMusicVolume", "BattleMusicVolume");
var soundMixer = new AudioMixer("Sound", new[] { "Master", "Master/UI", "Master/Battle", "Master/BattleLP" }, "UIVolume", "BattleVolume");
AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false);
(string, object)[] ClipInfo(string name, int key, float seconds) => new (string, object)[] { ("_name", name), ("_key", key), ("_clip", Clip(name, seconds)) };
var uiLibrary = Engine.Wire(ScriptableObject.CreateInstance<AudioLibrary>(), ("_clips", new object[]
{
    ClipInfo("ui_click", 1, 0.1f), ClipInfo("ui_toggle_on", 2, 0.1f), ClipInfo("ui_toggle_off", 3, 0.1f), ClipInfo("ui_slider", 4, 0.05f)
}));
var musicLibrary = Engine.Wire(ScriptableObject.CreateInstance<AudioLibrary>(), ("_clips", new object[] { ClipInfo("lobby_theme", 30001, 90f) }));
AudioItem Item(AudioLibrary library, int key) => Engine.Wire(new AudioItem(), ("_library", library), ("_clip", key), ("_volume", 1f));

// The first scene: the app root with its loader screens and network, and the audio manager with its sources. Run
// with "offline" to set the network stand-in offline, with "update" to have the title ask for a newer app version.
if (args.Contains("update")) PlayFab.PlayFabClientAPI.TitleData["AppVersion"] = "1.1.0";
var app = new GameObject("App").AddComponent<TelnovikApp>();
foreach (var screen in new[] { typeof(LobbyLoaderScreen), typeof(MapLoaderScreen), typeof(NetworkManager) })
{
    var child = new GameObject(screen.Name, typeof(RectTransform));
    child.transform.SetParent(app.transform);
    child.SetActive(screen == typeof(NetworkManager));
    Engine.Wire(child.AddComponent(screen), screen == typeof(NetworkManager) ? new[] { ("_offline", (object)args.Contains("offline")) } : Array.Empty<(string, object)>());
}

var audio = new GameObject("Audio");
audio.transform.SetParent(app.transform);
audio.SetActive(false);
AudioSource Source(string name, AudioMixer mixer, string group)
{
    var source = new GameObject(name).AddComponent<AudioSource>();
    source.transform.SetParent(audio.transform);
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
SceneManager.sceneLoaded += (scene, mode) =>
{
    Console.WriteLine($"[scene] {scene.name} loaded ({mode})");
    if (scene.name == "Launcher") BuildLauncherScene();
};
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
    button = Widget<Button, EventAudioButtonClick>("ApplyButton", ("_item", Item(uiLibrary, 1)));
    toggle = Widget<Toggle, EventAudioToggle>("VSyncToggle", ("_itemOn", Item(uiLibrary, 2)), ("_itemOff", Item(uiLibrary, 3)));
    slider = Widget<Slider, EventAudioSlider>("VolumeSlider", ("_item", Item(uiLibrary, 4)));

    // The lobby UI (006): the LobbyUIManager with its windows and popups registries, whose desktop window opens on
    // Awake; the desktop's Friends button calls the desktop through its binder. Windows load from the asset bundles.
    var uiRoot = new GameObject("LobbyUI", typeof(RectTransform));
    uiRoot.SetActive(false);
    var windows = new GameObject("Windows", typeof(RectTransform));
    var popups = new GameObject("Popups", typeof(RectTransform));
    windows.transform.SetParent(uiRoot.transform);
    popups.transform.SetParent(uiRoot.transform);
    (string, object) Asset(string field, string key, string name) => (field, new (string, object)[] { (key, new AssetRef(name)) });
    var uiWindows = Engine.Wire(ScriptableObject.CreateInstance<UIWindows>(), Asset("FriendsWindow", "_windowRef", "ui/windows/friends"),
        Asset("SettingsWindow", "_windowRef", "ui/windows/settings"), Asset("LeaderboardsWindow", "_windowRef", "ui/windows/leaderboards"));
    var uiPopups = Engine.Wire(ScriptableObject.CreateInstance<UIPopups>(), Asset("_QuitOnDesktopPopup", "_popupRef", "ui/popups/QuitOnDesktopPopup"),
        Asset("_NewVersionUpdate", "_popupRef", "ui/popups/NewVersionUpdate"), Asset("_NoInternetConnection", "_popupRef", "ui/popups/NoInternetConnection"));
    var desktopPrefab = new GameObject("LobbyDesktop", typeof(RectTransform));
    desktopPrefab.SetActive(false);
    var friendsButton = new GameObject("FriendsButton", typeof(RectTransform), typeof(Button));
    friendsButton.transform.SetParent(desktopPrefab.transform);
    Engine.Wire(friendsButton.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", "OpenFriendsWindow") }));
    var playButton = new GameObject("PlayButton", typeof(RectTransform), typeof(Button));
    playButton.transform.SetParent(desktopPrefab.transform);
    Engine.Wire(playButton.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", "QuickPlay") }));
    ui = Engine.Wire(uiRoot.AddComponent<LobbyUIManager>(), ("_windowsContainer", windows.transform), ("_popupsContainer", popups.transform),
        ("_windows", uiWindows), ("_popups", uiPopups), ("_desktopOpener", new (string, object)[] { ("_window", desktopPrefab.AddComponent<LobbyDesktopWindow>()) }));
    ui.WindowSwitch += window => Console.WriteLine($"[ui] {window.GetType().Name} on top, {ui.CountOpened} open");
    uiRoot.SetActive(true);
}

// The player loop, with the player's presses as the input system would send them.
void Press(GameObject target, Action drag = null)
{
    var pointer = new PointerEventData(EventSystem.current);
    Console.WriteLine($"-- player presses {target.name}");
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerDownHandler);
    Engine.Frame();
    drag?.Invoke();
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerUpHandler);
    ExecuteEvents.Execute(target, pointer, ExecuteEvents.pointerClickHandler);
    Engine.Frame();
}

Engine.RunUntil(() => ui != null && app.Loader.Current is Launcher.Launcher && !app.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown);
Engine.Run(5);
Console.WriteLine($"[app] lobby up at t={Time.time:F2}s: network {(NetworkManager.Instance.IsOffline ? "offline" : NetworkManager.Instance.IsConnected ? "connected" : "connecting")}");
if (args.Contains("update")) Console.WriteLine($"[ui] update info {(ui.Popups().NewVersionUpdate.gameObject.activeSelf ? "shown" : "hidden")}");
Press(ui.DesktopWindow.transform.Find("PlayButton").gameObject);
Press(ui.DesktopWindow.transform.Find("FriendsButton").gameObject);
Engine.Run(5);
Console.WriteLine("-- player presses Back");
ui.Back();
Engine.Run(5);
var gdi = GameBins.Entities;
Console.WriteLine("-- game data: " + string.Join(", ", new (string, GdInfoSection)[]
{
    ("operators", gdi.Operators), ("weapons", gdi.Weapons), ("attachments", gdi.Attachments), ("character", gdi.Character), ("resources", gdi.Resources),
    ("loot", gdi.Loot), ("maps", gdi.Map), ("matches", gdi.Matches), ("actors", gdi.Actors), ("perks", gdi.Perks)
}.Select(s => $"{s.Item2.Infos.Count()} {s.Item1}")));
var ak = gdi.Get<WeaponInfo>(new EntityType(EntityType.Category.Weapon, (byte)WeaponCategory.AssaultRifles, 1));
Console.WriteLine($"-- {ak.name} ({ak.Type}): {ak.Rarity} {ak.SubCategory}, {ak.Rpm} rpm, {ak.DefaultMagCapacity} rounds, damage {ak.Damage.Evaluate(0)}..{ak.Damage.Evaluate(50)}, " +
                  $"reload x{ak.ReloadTypeExtension.ReloadMultiplier}, attachments {string.Join(" ", ak.Attachments.Where(a => a.Value?.Count > 0).Select(a => a.Key))}, UI prefab {ak.UiPrefab.name}");
// The local player's profile: a new one made from the game data, saved to JSON and loaded back.
var profileJson = await CombatMaster.View.Player.Profile.Save();
var profile = await ProfileStorage.Load(profileJson);
var favourite = profile.Arsenal.FavoriteLoadout;
string NameOf(EntityType id) => gdi.FindInfo(id)?.name ?? id.ToString();
Console.WriteLine($"-- profile: {profileJson.Length} chars of JSON saved, loaded back {(await profile.Save() == profileJson ? "equal" : "different")}; " +
                  $"{profile.Resources.Hard} hard, weapons {string.Join(", ", profile.Arsenal.GetOwnedWeapons().Select(NameOf))}, " +
                  $"loadout {profile.Arsenal.FavoriteLoadoutIndex + 1}: {NameOf(favourite[Quadania.LoadoutSlot.Primary].Item)} + {NameOf(favourite[Quadania.LoadoutSlot.Secondary].Item)}, " +
                  $"daily challenges {string.Join(" ", profile.Quests.GetDailyChallenges().Tasks.Select(task => $"{task.CounterValue}/{task.TargetValue}"))}");
// The lobby's store and weapon select windows (006), as their prefabs hold them, opened over the desktop.
CombatMaster.View.Player.Profile = profile;
new GameObject("EventSystem").AddComponent<EventSystem>();
T Part<T>(Component parent) where T : Component
{
    var part = new GameObject(typeof(T).Name, typeof(RectTransform));
    part.transform.SetParent(parent.transform);
    return part.AddComponent<T>();
}
T Inactive<T>() where T : Component
{
    var part = new GameObject(typeof(T).Name, typeof(RectTransform));
    part.SetActive(false);
    return part.AddComponent<T>();
}
TValue Bound<TValue>(object viewModel, string path) => Telnovik.Binding.PropertyContext.GetGetFunc<TValue>(viewModel, path)();
Console.WriteLine("-- player opens the store's bundles");
var store = Inactive<CombatMaster.View.UI.Windows.StoreWindow>();
Engine.Wire(store, ("_scrollRect", Part<EnhancedUI.EnhancedScroller.EnhancedScroller>(store)), ("_previewSelectedBundle", Part<CombatMaster.View.UI.ViewModels.ShopBundleViewModel>(store)));
ui.Open(store, new EntityType(EntityType.Category.Loot, 5, 0));
Engine.Run(5);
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
ui.Open(weaponSelect, ((byte)0, Quadania.LoadoutSlot.Primary));
Engine.Run(5);
Console.WriteLine("[weapons] main: " + string.Join(", ", Bound<Telnovik.Binding.Collection>(weaponSelect, "Weapons").ToList<CombatMaster.View.UI.ViewModels.WeaponViewModel>()
    .Select(weapon => $"{Bound<string>(weapon, "Name")} {weapon.RateOfFire} rpm")));
ui.Back();
Engine.Run(5);
Press(button);
Press(toggle);
Press(toggle);
Press(slider, () => slider.GetComponent<Slider>().value = 0.75f);
Engine.Run(60);
Console.WriteLine($"frames run: {Time.frameCount}, time: {Time.time:F2}s, UI source playing: {uiSource.isPlaying}");

// A battle, as the battle scene holds it: a map with team spawn points, the player prefab, and the game mode's entity
// that the server attaches. The server starts in this process (Bolt's stand-in), loads the match's scene and a guest joins.
var battleMap = new GameObject("Map");
battleMap.SetActive(false);
var teamSpawns = new GameObject("TeamSpawns").transform;
teamSpawns.SetParent(battleMap.transform);
foreach (var (x, team) in new[] { (-20f, 1), (20f, 2) })
{
    var spawn = new GameObject($"Spawn{team}");
    spawn.transform.SetParent(teamSpawns);
    spawn.transform.position = new Vector3(x, 0, 0);
    Engine.Wire(spawn.AddComponent<CombatMaster.Battle.PlayerSpawnPoint>(), ("TeamId", team));
}
Engine.Wire(battleMap.AddComponent<CombatMaster.Battle.MapLevelDesign>(), ("_playersTdmSpawnPointsGroup", teamSpawns), ("_playersDeathMatchSpawnPointsGroup", teamSpawns));
battleMap.SetActive(true);
var playerPrefab = new GameObject("PlayerPrefab");
playerPrefab.SetActive(false);
var eye = new GameObject("Camera").transform;
eye.SetParent(playerPrefab.transform);
Engine.Wire(playerPrefab.AddComponent<CombatMaster.Battle.Gameplay.Player.PlayerRoot>(), ("_lockRoot", eye));
var modePrefab = new GameObject("TeamDeathmatch");
modePrefab.SetActive(false);
Engine.Wire(modePrefab.AddComponent<CombatMaster.Battle.GameSession.TDMGameModeSystem>(), ("_playerPrefab", playerPrefab));
Photon.Bolt.BoltLauncher.StartServer();
var mode = Photon.Bolt.BoltNetwork.Instantiate(modePrefab, null, Vector3.zero, Quaternion.identity).GetComponent<CombatMaster.Battle.GameSession.TDMGameModeSystem>();
Photon.Bolt.BoltNetwork.LoadScene("Warehouse", new Photon.Bolt.BoltMapToken { mapName = "Warehouse", MatchId = EntityType.Parse("Match:0:1") });
Photon.Bolt.BoltNetwork.Connect(new UdpKit.UdpEndPoint(0x7F000001, 40001), new CombatMaster.Battle.GameSession.PlayerConnectData { PlayerId = 1, PlayerName = "Guest" });
foreach (var player in mode.Players) Console.WriteLine($"[battle] {player} on team {player.TeamId} at {player.Root.transform.position}");
var lastPhase = (CombatMaster.Battle.RoundPhase)(-1);
Engine.RunUntil(() =>
{
    var state = (Photon.Bolt.ITDMGameModeDataState)Photon.Bolt.BoltNetwork.SessionToken;
    if (state != null && state.Phase != lastPhase) Console.WriteLine($"[battle] t={Time.time:F0}s {state.Mode} {(lastPhase = state.Phase)}, {state.TimeLeft:F0}s left");
    return lastPhase == CombatMaster.Battle.RoundPhase.Done;
}, 30000);
