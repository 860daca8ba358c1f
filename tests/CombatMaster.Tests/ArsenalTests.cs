/*
 * Tests for the lobby's arsenal windows: weapon select, item preview, camo and detail colour
 * selection, and the operator preview stage. Each window is built inactive from parts with
 * Inactive and Part, has its private fields set with Engine.Wire, and is opened with Open or
 * driven with Call. Sub-windows are passed to Held under their window name before the code that
 * opens them runs, and the tests then find that same instance as the current window. Profile state
 * is changed through Player.Profile.Arsenal and checked by reading the views and loadouts back
 * with Get.
 */
using System.IO;
using System.Linq;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;
using CombatMaster.View;
using CombatMaster.View.Battle;
using CombatMaster.View.Lobby;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Commands;
using CombatMaster.View.UI.Common;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class ArsenalTests : LobbyScene
    {
        /// <summary>
        /// Two primary weapons, a launcher that one test grants, and two attachments: Woodland,
        /// used as a camo, and Gold, used as a detail colour.
        /// </summary>
        private static readonly EntityType Ak = EntityType.Parse("Weapon:4:1"), Shotgun = EntityType.Parse("Weapon:2:1"), Launcher = EntityType.Parse("Weapon:6:1"),
            Woodland = EntityType.Parse("Attachment:8:1"), Gold = EntityType.Parse("Attachment:14:1");

        /// <summary>
        /// Every test gets an EventSystem in its scene.
        /// </summary>
        public ArsenalTests() => new GameObject("EventSystem").AddComponent<EventSystem>();

        /// <summary>
        /// Builds an inactive window of type T with an OrbitRotateDragPanel part whose
        /// _orbitTransform is a separate inactive Orbit object. Callers wire the rest of the
        /// window, and it becomes active when opened.
        /// </summary>
        private static T Window<T>(out OrbitRotateDragPanel panel) where T : UIWindow
        {
            var window = Inactive(typeof(T).Name).AddComponent<T>();
            panel = Part<OrbitRotateDragPanel>(window);
            Engine.Wire(panel, ("_orbitTransform", Inactive("Orbit").transform));
            return window;
        }

        /// <summary>
        /// An item preview window with weapon and wristband view models as parts and the drag panel
        /// wired as _dragRotatePanel. The panel is returned so that a test can read the orbit's
        /// rotation.
        /// </summary>
        private static ItemPreviewWindow PreviewWindow(out OrbitRotateDragPanel panel)
        {
            var window = Window<ItemPreviewWindow>(out panel);
            return Engine.Wire(window, ("_weaponViewModel", Part<WeaponViewModel>(window)), ("_wristbandViewModel", Part<WristbandViewModel>(window)), ("_dragRotatePanel", panel));
        }

        [Fact]
        public void WeaponSelectListsATabsWeaponsMarksNewOnesCopiesAndEquipsTheSelectedAndOpensItsPreview()
        {
            // After the launcher is granted, the Sidearm tab is marked as having something new and
            // the Main tab is not.
            Player.Grant(new CombatMaster.GDI.Loot.LootItem { Reward = Quadania.RewardItemType.Weapon, EntityType = Launcher });
            var prefab = Inactive("WeaponCell").AddComponent<WeaponViewModel>();
            Engine.Wire(prefab, ("_itemButton", prefab.gameObject.AddComponent<Button>()));
            // The stats part has a Text bound to RateOfFire, so the rate is checked on screen as
            // well as on the view model.
            var window = Inactive("WeaponSelectWindow").AddComponent<WeaponSelectWindow>();
            var stats = Part<WeaponStatsViewModel>(window);
            var rate = Part<Text>(stats);
            Engine.Wire(rate.gameObject.AddComponent<TextBinder>(), ("_input", new (string, object)[] { ("_path", "RateOfFire") }));
            Engine.Wire(window, ("_weaponStatsViewModel", stats), ("_weaponPrefab", prefab), ("_weaponsScrollRect", Part<ScrollRect>(window)), ("_lethalWeaponsScrollRect", Part<ScrollRect>(window)));
            // Opens the window for loadout 0's primary slot. The rate starts at the AK-12's value,
            // shown as 600.
            Open(window, ((byte)0, Quadania.LoadoutSlot.Primary));
            Assert.Equal("600", rate.text);

            string[] Names() => Get<Collection>(window, "Weapons").ToList<WeaponViewModel>().Select(weapon => Get<string>(weapon, "Name")).ToArray();
            Assert.Equal(new[] { "AK-12", "Pump Shotgun" }, Names());
            Assert.False(Get<bool>(window, "IsHaveNewWeaponsOrBlueprints(Main)"));
            Assert.True(Get<bool>(window, "IsHaveNewWeaponsOrBlueprints(Sidearm)"));
            // The Melee tab lists only the Combat Knife. The test switches back to Main before
            // selecting.
            Call(window, "SelectTab(Melee)");
            Assert.Equal(new[] { "Combat Knife" }, Names());
            Call(window, "SelectTab(Main)");

            // Selecting the second cell, the Pump Shotgun, sets the stats to 70 rate, 8 bullets
            // and 90 damage, and equips it as loadout 0's primary.
            Call(Get<Collection>(window, "Weapons").ToList<WeaponViewModel>()[1], "Select");
            Assert.Equal((70f, 8f, 90f), (stats.RateOfFire, stats.BulletCountValue, stats.BulletDamage));
            Assert.Equal("70", rate.text);
            Assert.Equal(Shotgun, Player.Profile.Arsenal.Loadouts[0][Quadania.LoadoutSlot.Primary].Item);

            // The preview is registered under ItemPreviewWindow, so OpenPreviewWeaponWindow opens
            // that instance showing the selected weapon. Back then restores the same list.
            var preview = PreviewWindow(out _);
            Held(Windows, "ItemPreviewWindow", preview);
            Call(window, "OpenPreviewWeaponWindow");
            Engine.Run(5);
            Assert.Same(preview, Ui.CurrentWindow);
            Assert.Equal("Pump Shotgun", Get<string>(preview, "WeaponName"));
            Ui.Back();
            Engine.Run(5);
            Assert.Equal(new[] { "AK-12", "Pump Shotgun" }, Names());
        }

        [Fact]
        public void ItemPreviewShowsAWristbandAsOneNotAsAWeaponAndSwingsInItsShowcaseUntilStopped()
        {
            var preview = PreviewWindow(out var panel);
            Held(Windows, "ItemPreviewWindow", preview);
            PreviewWeaponOpener.Default.OpenWithWristband(EntityType.Parse("Character:2:1"));
            Engine.Run(5);
            // The wristband view reports IsWatches, and neither the weapon view nor the attachment
            // buttons are shown.
            Assert.True(Get<bool>(preview.GetComponentInChildren<WristbandViewModel>(true), "IsWatches"));
            Assert.False(preview.GetComponentInChildren<WeaponViewModel>(true).gameObject.activeSelf || Get<bool>(preview, "AttachmentButtonsVisible"));

            // The showcase swings the orbit. Yaw maps the local y angle into -180..180 with
            // DeltaAngle (for example, 271 becomes -89) and records the widest swing. The orbit
            // must pass +89, then -89, then +89 again, each within the limit of 400, and never go
            // past 91, so it swings about 90 degrees each way.
            Call(preview, "StartShowcase");
            var widest = 0f;
            float Yaw() { var yaw = Mathf.DeltaAngle(0, panel.OrbitTransform.localEulerAngles.y); widest = Mathf.Max(widest, Mathf.Abs(yaw)); return yaw; }
            Assert.True(Engine.RunUntil(() => Yaw() > 89f, 400) && Engine.RunUntil(() => Yaw() < -89f, 400) && Engine.RunUntil(() => Yaw() > 89f, 400));
            Assert.InRange(widest, 89f, 91f);
            Call(preview, "StopShowcase");
            Assert.False(Get<bool>(preview, "IsShowcaseAnimationPlaying"));
        }

        /// <summary>
        /// Builds a camo category window with a mods part holding a category prefab. With
        /// weaponView the WeaponViewModel sits on the window and is wired as _weaponViewModel.
        /// Without it, the view sits under mods, the window's field is null, and the view is set up
        /// with the user's current weapon. A CamoSelectWindow with a camo prefab is registered
        /// before the window opens and ten frames run.
        /// </summary>
        private CamoCategorySelectWindow CamoWindow(bool weaponView, out CamoViewModel equipped)
        {
            var window = Window<CamoCategorySelectWindow>(out var panel);
            var mods = Part<ModsViewModel>(window);
            var weapon = Part<WeaponViewModel>(weaponView ? window : mods);
            equipped = Part<CamoViewModel>(window);
            var category = Inactive("Category").AddComponent<CamoCategoryViewModel>();
            Engine.Wire(mods, ("_weapon", weapon), ("_categoryPrefab", Engine.Wire(category, ("_expandingCellView", Part<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView>(category)))));
            Engine.Wire(window, ("_dragRotatePanel", panel), ("_scrollRect", Part<ScrollRect>(window)), ("_equippedCamoViewModel", equipped), ("_weaponViewModel", weaponView ? weapon : null));
            Held(Windows, "CamoSelectWindow", Engine.Wire(Inactive("CamoSelectWindow").AddComponent<CamoSelectWindow>(), ("_camoPrefab", Inactive("Camo").AddComponent<CamoViewModel>())));
            if (!weaponView) weapon.Setup(new WeaponData { Id = User.Weapon });
            Open(window);
            Engine.Run(10);
            return window;
        }

        [Fact]
        public void CamoAndColourWindowsListTheirItemsAndALockedPickExplainsWhileAnOwnedOneGoesOnTheWeapon()
        {
            PreviewWeaponOpener.Target = Ak;
            var window = CamoWindow(true, out var equipped);

            // The unlock text comes as two parts, Unlocked 0 and 1, and no camo is equipped yet.
            Assert.Equal(new[] { "Unlocked 0", "1" }, Get<string[]>(window, "UnlockedCamoText"));
            Assert.True(Get<bool>(equipped, "IsNone"));
            var category = Get<Collection>(window, "CamoCategories").ToList<CamoCategoryViewModel>().Single();
            Assert.Equal(("SprayPaint", "$1.99"), (Get<string>(category, "CategoryName"), Get<string>(category, "Price")));

            // Selecting the category opens the registered CamoSelectWindow, which lists a single
            // camo.
            Call(category, "Select");
            Engine.Run(5);
            var camos = Assert.IsType<CamoSelectWindow>(Ui.CurrentWindow);
            var camo = Get<Collection>(camos, "Camos").ToList<CamoViewModel>().Single();
            // The AK does not own this camo. Selecting it raises toast 1019, leaves the equipped
            // camo as EntityType.N and shows the challenge progress 1/10.
            Call(camo, "Select");
            Assert.Equal(("toast.1019.message", (EntityType)EntityType.N), (BottomToastController.Instance.Message, CommonUtils.GetEquippedCamoAttachment()));
            Assert.True(Get<bool>(camo, "IsShowChallengeInfo"));
            Assert.Equal("1/10", Get<string>(camo, "ChallengeValueText"));

            // The detail colour windows follow the same pattern. The single Finish category shows
            // 0/1 unlocked, pressing it opens the registered colour window, and picking the locked
            // colour sets no detail colour on the AK.
            var colours = Inactive("DetailColorSelectWindow").AddComponent<DetailColorSelectWindow>();
            Held(Windows, "DetailColorSelectWindow", Engine.Wire(colours, ("_colorPrefab", Inactive("Colour").AddComponent<DetailColorViewModel>())));
            var categories = Inactive("DetailColorCategorySelectWindow").AddComponent<DetailColorCategorySelectWindow>();
            Open(Engine.Wire(categories, ("_categoryPrefab", Inactive("Finish").AddComponent<DetailColorCategoryViewModel>())));
            var finish = Get<Collection>(categories, "Categories").ToList<DetailColorCategoryViewModel>().Single();
            Assert.Equal("0/1", Get<string>(finish, "UnlockedColorsText"));
            Call(finish, "Press");
            Engine.Run(5);
            Assert.Same(colours, Ui.CurrentWindow);
            var color = Get<Collection>(colours, "Colors").ToList<DetailColorViewModel>().Single();
            Call(color, "Select");
            Assert.Null(User.GetDetailColor(Ak));

            // The AK gains Gold and Woodland: its weapon info is read with its index, changed and
            // written back. The current loadout's primary is set to the AK in the same read,
            // change and write-back way.
            var ak = Player.Profile.Arsenal.WeaponInfo(Ak, out var index);
            ak.Items.AddRange(new[] { Gold, Woodland });
            Player.Profile.Arsenal.SetWeaponInfo(index, ak);
            var loadout = Player.Profile.Arsenal._loadouts[User.Loadout];
            loadout[Quadania.LoadoutSlot.Primary] = new LoadoutItem { Item = Ak };
            Player.Profile.Arsenal._loadouts[User.Loadout] = loadout;
            // Now the colour pick equips Gold's colour, and the camo pick equips Woodland.
            Call(color, "Select");
            Assert.True(Get<bool>(color, "IsEquipped") && Get<Color>(color, "Color") == GameBins.Entities.Get<DetailColorAttachmentInfo>(Gold).Color);
            Call(camo, "Select");
            Assert.Equal(Woodland, CommonUtils.GetEquippedCamoAttachment());
            // EntityType.Null is neither owned nor equippable.
            Assert.False(Player.Profile.Arsenal.HasItem(Ak, EntityType.Null) || Player.Profile.Arsenal.TryEquipAttachment(0, Quadania.LoadoutSlot.Primary, EntityType.Null));
        }

        [Fact]
        public void CamoWindowWithoutAWeaponViewStillPricesItsCategoriesToTheEnd()
        {
            // The log is captured to show that a window built without a weapon view logs no
            // exception.
            var log = new System.Collections.Generic.List<string>();
            Engine.Log = log.Add;
            PreviewWeaponOpener.Target = Ak;
            // Without a weapon view, the window still prices its single category at $1.99.
            var window = CamoWindow(false, out _);
            Assert.Equal("$1.99", Get<string>(Get<Collection>(window, "CamoCategories").ToList<CamoCategoryViewModel>().Single(), "Price"));
            Assert.DoesNotContain(log, line => line.Contains("Exception"));
        }

        [Fact]
        public void FromTheWeaponSelectTheCamoWindowShowsTheWeaponsEquippedCamoAndAPickGoesOnThatWeaponOnlyWhenItOwnsIt()
        {
            var log = new System.Collections.Generic.List<string>();
            Engine.Log = log.Add;
            // Adds Woodland to a weapon's items by reading the weapon info, changing it and
            // writing it back.
            void Own(EntityType weapon)
            {
                var info = Player.Profile.Arsenal.WeaponInfo(weapon, out var index);
                info.Items.Add(Woodland);
                Player.Profile.Arsenal.SetWeaponInfo(index, info);
            }
            // The AK is given Woodland; the shotgun is not, yet.
            Own(Ak);
            var cell = Inactive("WeaponCell").AddComponent<WeaponViewModel>();
            Engine.Wire(cell, ("_itemButton", cell.gameObject.AddComponent<Button>()));
            var select = Inactive("WeaponSelectWindow").AddComponent<WeaponSelectWindow>();
            Engine.Wire(select, ("_weaponStatsViewModel", Part<WeaponStatsViewModel>(select)), ("_weaponPrefab", cell), ("_weaponsScrollRect", Part<ScrollRect>(select)), ("_lethalWeaponsScrollRect", Part<ScrollRect>(select)));
            // Weapon select for loadout 1's primary slot. Selecting the second cell makes the Pump
            // Shotgun that slot's weapon, and the camo window opened next shows it with no camo
            // equipped.
            Open(select, ((byte)1, Quadania.LoadoutSlot.Primary));
            Call(Get<Collection>(select, "Weapons").ToList<WeaponViewModel>()[1], "Select");
            var window = CamoWindow(true, out var equipped);
            Assert.Equal(("Pump Shotgun", true), (Get<string>(window.GetComponentInChildren<WeaponViewModel>(), "Name"), Get<bool>(equipped, "IsNone")));
            Call(Get<Collection>(window, "CamoCategories").ToList<CamoCategoryViewModel>().Single(), "Select");
            Engine.Run(5);
            var camo = Get<Collection>(Ui.CurrentWindow, "Camos").ToList<CamoViewModel>().Single();
            // The shotgun does not own Woodland, so the toast appears and loadout 0's primary gets
            // no attachment.
            Call(camo, "Select");
            Assert.Equal("toast.1019.message", BottomToastController.Instance.Message);
            Assert.Empty(Player.Profile.Arsenal.Loadouts[0][Quadania.LoadoutSlot.Primary].Attachments);

            // Once the shotgun owns Woodland, the pick goes onto loadout 1's primary, the slot
            // chosen in the weapon select.
            Own(Shotgun);
            Call(camo, "Select");
            Assert.Equal(new[] { Woodland }, Player.Profile.Arsenal.Loadouts[1][Quadania.LoadoutSlot.Primary].Attachments);
            // Back returns first to the camo window, which now names Woodland as equipped, then to
            // the same weapon select instance. No exception is logged along the way.
            Ui.Back();
            Engine.Run(10);
            Assert.Same(window, Ui.CurrentWindow);
            Assert.Equal("Woodland", Get<string>(equipped, "CamoName"));
            Ui.Back();
            Engine.Run(10);
            Assert.Same(select, Ui.CurrentWindow);
            Assert.DoesNotContain(log, line => line.Contains("Exception"));
        }

        [Fact]
        public void OperatorPreviewsShowTheOperatorInFactionColoursWithWeaponsPlacedPerTypeAndTheStageFollowsTheCamera()
        {
            // Asset bundles load from the StandaloneWindows64 folder under the streaming assets
            // path. The stage, with a single spawn, becomes the lobby's OperatorPreview.
            var window = Window<OperatorsPreviewWindow>(out var panel);
            var info = Part<OperatorViewModel>(window);
            Engine.Wire(window, ("_previewOperatorInfo", info), ("_dragRotatePanel", panel));
            AssetBundleLoader.BundlesPath = Path.Combine(Application.streamingAssetsPath, "StandaloneWindows64");
            var stage = Inactive("OperatorPreview").AddComponent<OperatorPreview>();
            var spawn = Part<Transform>(stage.transform, "Spawn");
            Engine.Wire(stage, ("_operatorSpawns", new[] { spawn }));
            stage.gameObject.SetActive(true);
            ((LobbyUIManager)Ui).OperatorPreview = stage;
            // Opening the window for Operators:0:1 shows Leghar, with the player body visible.
            Open(window, EntityType.Parse("Operators:0:1"));
            var vanguard = new Color(0.2f, 0.3f, 0.4f, 1f);
            Assert.Equal("Leghar", Get<string>(info, "Name"));
            Assert.True(Get<bool>(window, "IsPlayerBodyVisible"));

            // Shows another operator with an automatic rifle as primary and ROD as secondary,
            // waiting within the limit of 10 until the task is no longer pending. Each weapon sits
            // at its own local offset on the spawned model, and the stage's back colour is (0.2,
            // 0.3, 0.4, 1).
            var show = stage.ShowPreviewOperator(EntityType.Parse("Operators:0:2"), new WeaponPreviewData { Id = EntityType.AutomaticRifleDefault },
                new WeaponPreviewData { Id = EntityType.RODDefault }, default, default);
            Assert.True(Engine.RunUntil(() => show.Status != UniTaskStatus.Pending, 10));
            var model = spawn.GetComponentInChildren<PlayerMobView>(true);
            Assert.Equal((new Vector3(0.12f, -2.75f, 1.294f), new Vector3(-0.74f, 0.995f, -0.145f)), (model.PrimaryWeapon.localPosition, model.SecondaryWeapon.localPosition));
            Assert.Equal(vanguard, Get<Color>(stage, "FractionBackColor"));

            // The main camera sits at the origin with a CameraController. The orbit is 0.05 ahead
            // of it, half the blackout's 0.1 fade distance, and the blackout's alpha reads 0.5.
            var camera = new GameObject("Camera").AddComponent<Camera>();
            camera.gameObject.tag = "MainCamera";
            camera.gameObject.AddComponent<CameraController>();
            var orbit = new GameObject("Orbit").AddComponent<OrbitPreview>();
            orbit.transform.position = new Vector3(0, 0, 0.05f);
            var blackout = Engine.Wire(new GameObject("Blackout").AddComponent<WeaponBlackout>(), ("_minDistanceToFade", 0.1f));
            // The scope attachment is 5 ahead of the camera, with its up pointing back toward the
            // camera.
            var attachment = Part<AttachmentView>(orbit.transform, "Scope");
            attachment.transform.position = new Vector3(0, 0, 5f);
            attachment.transform.up = Vector3.back;
            // A canvas centred on the screen at scale 2 holds the line and the button. The button
            // is anchored at (100, 100), and the line starts hidden.
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            canvas.transform.position = new Vector3(Screen.width, Screen.height, 0) / 2f;
            canvas.transform.localScale = new Vector3(2, 2, 1);
            var line = Part<CanvasGroup>(canvas.transform);
            var button = Part<CanvasGroup>(canvas.transform);
            ((RectTransform)button.transform).anchoredPosition = new Vector2(100, 100);
            line.alpha = 0f;
            // Links the scope slot to the line and button, with a 60 degree fade angle, 0.1 fades
            // and the button fading together with the line.
            Engine.Wire(Part<AttachmentButtonController>(canvas.transform), ("_line", (object)line.transform), ("_lineCanvasGroup", line), ("_buttonCanvasGroup", button),
                ("_attachmentSubCategory", Quadania.AttachmentSlot.Scope), ("_fadeAngle", 60f), ("_fadeInDuration", 0.1f), ("_fadeOutDuration", 0.1f), ("_isButtonFadeWithLines", true));
            Engine.Run(10);
            // After ten frames the line is anchored at the button and fully visible. Its width
            // equals the distance from the origin to (100, 100), about 141.42, to two decimals.
            Assert.Equal(0.5f, Get<float>(blackout, "CanvasGroupAlpha"), 3);
            Assert.Equal((new Vector2(100, 100), 1f), (((RectTransform)line.transform).anchoredPosition, line.alpha));
            Assert.Equal(Vector2.Distance(new Vector2(100, 100), Vector2.zero), ((RectTransform)line.transform).sizeDelta.x, 2);
            // Turning the scope's up away from the camera fades both the line and the button to
            // zero.
            attachment.transform.up = Vector3.forward;
            Engine.Run(10);
            Assert.Equal((0f, 0f), (line.alpha, button.alpha));
        }
    }
}
