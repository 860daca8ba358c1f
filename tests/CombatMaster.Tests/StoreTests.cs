/*
 * Builds lobby windows by hand and drives the store, the battle pass window and daily challenges
 * against a fresh profile. LobbyScene sets up the lobby, a new profile and a reset store
 * controller for each test. It also offers helpers that add components to inactive objects, so
 * their fields can be wired before Unity runs Awake. The store controller approves products by id.
 * A Buy without approval closes the purchase view and grants nothing.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using CombatMaster.View;
using CombatMaster.View.Binders;
using CombatMaster.View.UI;
using CombatMaster.View.UI.PopUps;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using CombatMaster.Client.Profile.Store;
using Cysharp.Threading.Tasks;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public abstract class LobbyScene : EngineTest
    {
        protected readonly LobbyUIManager Ui;
        protected readonly UIWindows Windows;
        protected readonly UIPopups Popups;

        protected LobbyScene()
        {
            // The lobby comes first; then the profile and store controller are reset, so purchases
            // and progress from one test don't reach the next.
            Ui = LobbyTests.Lobby(out _);
            Player.Profile = ProfileStorage.NewProfile(null);
            StoreController.Reset();
            Windows = Ui.Windows();
            Popups = Ui.Popups();
        }

        /// <summary>
        /// Passes the instance to the registry's field as a nested pair, keyed _windowInstance for
        /// a UIWindow and _instance for anything else.
        /// </summary>
        protected static void Held(ScriptableObject registry, string field, Object instance) =>
            Engine.Wire(registry, (field, new (string, object)[] { (instance is UIWindow ? "_windowInstance" : "_instance", instance) }));

        /// <summary>
        /// The object is inactive before any component is added, so Unity holds back each
        /// component's Awake until activation, after the caller has wired fields.
        /// </summary>
        protected static GameObject Inactive(string name, Component parent = null)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.SetActive(false);
            if (parent) go.transform.SetParent(parent.transform);
            return go;
        }

        /// <summary>
        /// Adds T on its own child object, named after the type unless a name is given, then
        /// activates it. Under an inactive parent it stays inactive in the hierarchy until the
        /// parent is shown.
        /// </summary>
        protected static T Part<T>(Component parent, string name = null) where T : Component
        {
            var go = Inactive(name ?? typeof(T).Name, parent);
            var part = go.AddComponent<T>();
            go.SetActive(true);
            return part;
        }

        /// <summary>
        /// Opens the window through the lobby UI manager with optional data, runs five frames, and
        /// requires it to be the current window.
        /// </summary>
        protected T Open<T>(T window, object data = null) where T : UIWindow
        {
            Ui.Open(window, data);
            Engine.Run(5);
            Assert.Same(window, Ui.CurrentWindow);
            return window;
        }
    }

    public class StoreTests : LobbyScene
    {
        /// <summary>
        /// Bundles is the category the store opens on; Demolition is a bundle in it whose items
        /// include Launcher.
        /// </summary>
        private static readonly EntityType Bundles = new(EntityType.Category.Loot, 5, 0), Demolition = EntityType.Parse("Loot:5:2"), Launcher = EntityType.Parse("Weapon:6:1");

        /// <summary>
        /// Assembles a store window with its scroller, preview and collection binder, plus an
        /// overlay holding a hidden PurchaseResult view named after the window enum. It then opens
        /// the store on Bundles and returns the store, the preview and the purchase view.
        /// </summary>
        private (StoreWindow, ShopBundleViewModel, PurchaseResultView) Store()
        {
            var go = Inactive("StoreWindow");
            var store = go.AddComponent<StoreWindow>();
            var preview = Part<ShopBundleViewModel>(store);
            Engine.Wire(store, ("_scrollRect", Part<EnhancedScroller>(store)), ("_previewSelectedBundle", preview),
                ("_enhancedCollectionBinder", Part<EnhancedCollectionBinder>(store)));
            var overlay = Inactive("Overlay").AddComponent<ViewWindow>();
            var purchase = Part<PurchaseResultView>(overlay, nameof(WindowName.PurchaseResult));
            purchase.gameObject.SetActive(false);
            overlay.gameObject.SetActive(true);
            return (Open(store, Bundles), preview, purchase);
        }

        [Fact]
        public void StoreListsACategoryByCurrencyPreviewsABundleAndGrantsItOnlyOnceTheStoreSaysBought()
        {
            var (store, preview, purchase) = Store();
            var items = Get<Collection>(store, "Bundles").ToList<ShopBundleViewModel>();
            // The category lists three bundles in this order, and the first is free and new.
            Assert.Equal(new[] { "Starter Bundle", "Skull Bundle", "Demolition Bundle" }, items.Select(item => Get<string>(item, "Description")));
            Assert.True(Get<bool>(items[0], "IsFree") && Get<bool>(items[0], "IsNew"));
            // The promo modal sits beside the purchase view under the overlay, hidden until a
            // bundle asks for it.
            var promo = Inactive("BundlePromoModal", purchase.transform.parent);
            // Both answers must close the modal, so each runs against a freshly shown promo.
            foreach (var answer in new[] { "Confirm", "Cancel" })
            {
                Call(items[1], "ShowBundlePromo");
                Assert.True(promo.activeSelf);
                Call(purchase.transform.parent.GetComponent<ViewWindow>(), answer);
                Engine.Run(2);
                Assert.False(promo.activeSelf);
            }

            // Selecting the Demolition bundle fills the preview with its price, its sale label and
            // its two items.
            Call(items[2], "SelectBundle");
            Assert.Equal("$9.99", Get<string>(preview, "PriceFormatted"));
            Assert.Equal("Sale", Get<string>(preview, "Label"));
            Assert.Equal(new[] { Launcher, EntityType.Parse("Character:1:2") }, Get<Collection>(preview, "ItemList").ToList<LootItem>().Select(item => item.EntityType));

            Call(preview, "OpenBundlePreviewWithStoreWindow");
            Assert.True(purchase.gameObject.activeSelf);
            // With no approval yet, Buy closes the purchase view, but the launcher is not granted
            // and the preview is not marked bought.
            Call(purchase, "Buy");
            Assert.False(purchase.gameObject.activeSelf);
            Assert.False(Player.Profile.Arsenal.IsWeaponOwned(Launcher));
            Assert.False(Get<bool>(preview, "IsBought"));

            // Approving the bundle id lets the next Buy grant both items and clear the label. It
            // also drops the bundle from those still for sale.
            StoreController.Approve(Demolition.ToString());
            Call(preview, "OpenBundlePreviewWithStoreWindow");
            Call(purchase, "Buy");
            Engine.Run(2);
            Assert.True(Player.Profile.Arsenal.IsWeaponOwned(Launcher));
            Assert.Contains(EntityType.Parse("Character:1:2"), Player.Profile.Character._boughtCallingCards);
            Assert.True(Get<bool>(preview, "IsBought"));
            Assert.Equal("None", Get<string>(preview, "Label"));
            Assert.DoesNotContain(StoreWindow.GetAllAvailableBundles(), bundle => bundle.Type == Demolition);
        }

        [Fact]
        public void AHardCurrencyBundleIsPaidFromTheProfileOnlyWhenItHoldsEnoughAndItsTokensReachTheProfileOnce()
        {
            var (store, preview, purchase) = Store();
            var items = Get<Collection>(store, "Bundles").ToList<ShopBundleViewModel>();
            // Buys bundle index by the same steps a player takes: select it, open the preview,
            // Buy.
            void Buy(int index)
            {
                Call(items[index], "SelectBundle");
                Call(preview, "OpenBundlePreviewWithStoreWindow");
                Call(purchase, "Buy");
            }
            // The profile starts with 100 hard currency, below the bundle's price, so nothing is
            // paid and no tokens arrive.
            Buy(1);
            Assert.Equal((100u, 0), (Player.Profile.Resources.Hard, Player.Profile.Resources.XpTokens.Count));
            Player.Profile.Resources._hard = 350;
            // With 350 the purchase goes through: 350 − 300 leaves 50, and three XP tokens are
            // added.
            Buy(1);
            Assert.Equal(50u, Player.Profile.Resources.Hard);
            Assert.Equal(Enumerable.Repeat(EntityType.Parse("Resource:15:3"), 3), Player.Profile.Resources.XpTokens);
            // The free bundle costs nothing, so hard stays at 50, and the bundle is recorded as
            // bought.
            Buy(0);
            Assert.Equal(50u, Player.Profile.Resources.Hard);
            Assert.Contains(EntityType.Parse("Loot:5:1"), Player.Profile.Loot._boughtShopBundles);
            Player.Profile.Resources._hard = 350;
            // Buying bundle 1 again after it was bought changes nothing: 350 stays and the tokens
            // stay at three.
            Buy(1);
            Assert.Equal((350u, 3), (Player.Profile.Resources.Hard, Player.Profile.Resources.XpTokens.Count));
        }

        [Fact]
        public void BattlePassTabShowsTiersLevelAndTimeLeftAndBuysThePassAndLevelsOnlyThroughTheStore()
        {
            // Builds the battle pass tab by hand from a scroller, a tier prefab with a loot view
            // model, and a collection binder reading the tab's BattlePassItems member.
            var tab = Part<AAReportBattlePassTab>(Inactive("Tab").transform);
            var scroller = Part<EnhancedScroller>(tab);
            var prefab = Inactive("Tier").AddComponent<ItemRenderer>();
            Engine.Wire(prefab.gameObject.AddComponent<BattlePassItemViewModel>(), ("_lootItemViewModel", Part<LootItemViewModel>(prefab)));
            Engine.Wire(Part<EnhancedCollectionBinder>(tab), ("_scroller", scroller), ("_prefab", prefab), ("_input", new (string, object)[] { ("_path", "BattlePassItems") }));
            Engine.Wire(tab, ("_scroller", scroller));
            var level = Part<UnlockedOnLevelViewModel>(tab);
            // The purchased popup comes from the lobby's popups; its video and its _content child
            // are checked after buying.
            var popup = Popups.BattlePassPurchasedPopup;
            var (video, content) = (popup.GetComponentInChildren<VideoPlayer>(true), popup.transform.Find("_content").gameObject);
            var window = Inactive("BattlePassWindow").AddComponent<BattlePassWindow>();
            Engine.Wire(window, ("_aarBattlePassTab", tab));
            Open(window);
            BattlePassItemViewModel[] Cells() => scroller.Cells.Select(cell => cell.GetComponent<BattlePassItemViewModel>()).ToArray();
            // Five tiers, levels 0 to 4, with paid items at the even levels.
            Assert.Equal(new[] { (0, true), (1, false), (2, true), (3, false), (4, true) }, Cells().Select(cell => (Get<int>(cell, "Level"), !Get<bool>(cell, "IsFreeItem"))));
            Assert.Equal(0, Get<int>(tab, "CurrentLevel"));
            // TimeToEndBattlePass is read as format arguments, the first being a positive day
            // count.
            Assert.True(Get<object[]>(tab, "TimeToEndBattlePass")[0] is int days && days > 0);
            Assert.Equal("Buy", Get<string>(tab, "BattlePassBuyButton"));
            Assert.False(Get<bool>(Cells()[2], "IsBattlePassBought"));
            Assert.Equal("Camo", Get<string>(Cells()[2], "ItemRewardType"));

            Call(tab, "BuyBattlePass");
            // Without approval, buying leaves the pass unbought and shows no popup.
            Assert.False(Get<bool>(tab, "IsBoughtBattlePass") || popup.gameObject.activeSelf);
            StoreController.Approve("battlepass.season1");
            Call(tab, "BuyBattlePass");
            // After approval the popup opens playing its video with the content hidden, and the
            // content must appear within 100 frames.
            Assert.True(popup.gameObject.activeSelf && video.isPlaying && !content.activeSelf);
            Assert.True(Engine.RunUntil(() => content.activeSelf, 100));
            Assert.True(Get<bool>(Cells()[2], "IsBattlePassBought"));
            StoreController.Approve("battlepass.season1.levels");
            // Buying levels, once approved, raises the level from 0 to 1 and switches the button
            // to BuyLevels.
            Call(tab, "BuyBattlePassLevels");
            Assert.Equal(1, Get<int>(tab, "CurrentLevel"));
            Assert.Equal("BuyLevels", Get<string>(tab, "BattlePassBuyButton"));
            Assert.True(Player.Profile.Loot._battlePassDatas[0].IsBought);

            Call(Cells()[1], "SelectBattlePassItem");
            // The level 1 tier is in process and shows the 1500 XP that level needs, the same
            // split as the profile's battle pass.
            Assert.Equal(("InProcess", "1500 XP"), (Get<string>(level, "LevelAccess"), Get<string>(level, "ExpToNextLevel")));
            Call(Cells()[2], "SelectBattlePassItem");
            // Tier 2 is still locked and unlocks a single attachment.
            Assert.Equal("Locked", Get<string>(level, "LevelAccess"));
            Assert.Equal(EntityType.Parse("Attachment:8:1"), Get<Collection>(level, "UnlockedItems").ToList<LootItem>().Single().EntityType);
            // 10000 XP is added. Tier 3 then shows in process with no XP text and full progress.
            Player.Profile.AddMatchExperience(10000);
            Call(Cells()[3], "SelectBattlePassItem");
            Assert.Equal(("InProcess", "", 1f), (Get<string>(level, "LevelAccess"), Get<string>(level, "ExpToNextLevel"), Get<float>(level, "Percent")));
        }

        [Fact]
        public void DailyChallengesListTodaysTasksAndGrantACompletedTasksRewardOnce()
        {
            var tab = Part<AAReportDailyChallengesTab>(Inactive("Tab").transform);
            // Three task rows are wired into the tab, one for each of the day's tasks.
            var rows = Enumerable.Range(0, 3).Select(i => Part<DailyChallengeTaskViewModel>(tab)).ToArray();
            Engine.Wire(tab, ("_tasks", rows));
            var window = Inactive("DailyChallengesWindow").AddComponent<DailyChallengesWindow>();
            Engine.Wire(window, ("_aarDailyChallengesTabTab", tab));
            ref var quests = ref Player.Profile.Quests;
            var target = quests.GetDailyChallenges().Tasks[0].TargetValue;
            // TargetValue headshots are scored before the window opens, so the first task shows
            // completed at 100 percent.
            for (var i = 0; i < target; i++)
                quests.ApplyHighlight(ProfileState.Loaded, new BattleHighlight(BattleHighlight.Headshot));
            Open(window);

            Assert.Equal($"Headshot x{target}", Get<string>(rows[0], "Description"));
            Assert.Equal(("Completed", 1f), (Get<string>(rows[0], "ProgressState"), Get<float>(rows[0], "ProgressPercent")));
            Assert.Equal(("InProgress", 0), (Get<string>(rows[1], "ProgressState"), Get<int>(rows[1], "CurrentValue")));
            var card = EntityType.Parse("Character:1:2");
            Assert.Equal(card, Get<LootItem>(rows[0], "Reward").EntityType);

            // Claiming an unfinished task does nothing: it stays in progress and its reward is not
            // granted.
            Call(rows[1], "ClaimReward");
            Assert.Equal("InProgress", Get<string>(rows[1], "ProgressState"));
            Assert.DoesNotContain(EntityType.Parse("Character:0:2"), Player.Profile.Character._boughtEmblems);
            Call(rows[0], "ClaimReward");
            // Claiming twice grants the calling card once and marks the task claimed.
            Call(rows[0], "ClaimReward");
            Assert.Equal("Claimed", Get<string>(rows[0], "ProgressState"));
            Assert.Single(Player.Profile.Character._boughtCallingCards, owned => owned == card);
            Assert.True(quests.GetDailyChallenges().Tasks[0].IsClaimed);

            // Moving the stored date back a day makes GetDailyChallenges roll over. The new date
            // is whole days since the Unix epoch by AccountManager.PreciseTime, and the tasks
            // restart unclaimed at zero.
            quests.DailyChallenges.CurrentDate--;
            var today = quests.GetDailyChallenges();
            Assert.Equal(((int)(AccountManager.PreciseTime - System.DateTime.UnixEpoch).TotalDays, false, 0), (today.CurrentDate, today.Tasks[0].IsClaimed, today.Tasks[0].CounterValue));
        }
    }
}
