/*
 * Drives UIManager through its window stack. Prefab builds window components inactive, Window
 * instantiates and wires them, and Manager builds a root with a windows container and a desktop
 * opener before activating it. Because opening, closing and going back finish over several frames,
 * each step is followed by Settle before state is checked. UniTask results are read through
 * Result, which first requires the task to have succeeded. The tests cover opaque and transparent
 * stacking, history, scheduling, replacing, loop-opening prevention, handle waits and results, and
 * prefab loading through an asset catalog.
 */
using System.Collections.Generic;
using System.IO;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using Telnovik.UI;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace CombatMaster.Tests
{
    public class UIManagerTests : EngineTest
    {
        /// <summary>
        /// Records each Show and Hide with its history flag, so tests can assert the order and kind
        /// of visibility changes.
        /// </summary>
        private class PlainWindow : UIWindow
        {
            public readonly List<string> Calls = new();
            protected override void Show(bool fromHistory) => Calls.Add($"show {fromHistory}");
            protected override void Hide(bool toHistory) => Calls.Add($"hide {toHistory}");
        }

        /// <summary>
        /// Gives its Choice as the result, which is read when the window closes.
        /// </summary>
        private class PickWindow : UIWindow, UIManager.IUIWindowWithResult<int>
        {
            public int Choice;
            public int GetResult() => Choice;
        }

        /// <summary>
        /// An empty concrete type so SimpleOpenUIWindow has a type for its Opener; the catalog in
        /// the loading test names it as the component to load.
        /// </summary>
        private class SettingsWindow : SimpleOpenUIWindow<SettingsWindow>
        {
        }

        private static T Prefab<T>(string name) where T : UIWindow
        {
            var go = new GameObject(name, typeof(RectTransform));
            // Inactive, so the added window component does not wake up until an instance is
            // activated by the manager.
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Transparency 0 is the wired default; the tests use 1 for a window that leaves the one
        /// beneath it active.
        /// </summary>
        private static T Window<T>(string name, int transparency = 0) where T : UIWindow =>
            Engine.Wire(Object.Instantiate(Prefab<T>(name)), ("_transparencyMask", transparency));

        private static UIManager Manager(bool preventLoopOpening = true)
        {
            var root = new GameObject("UI", typeof(RectTransform));
            // The root stays inactive until the container, the desktop opener (a nested wired
            // object with its own _window prefab) and the loop-opening flag are set, so the
            // manager starts with all of them.
            root.SetActive(false);
            var container = new GameObject("Windows", typeof(RectTransform));
            container.transform.SetParent(root.transform);
            var manager = Engine.Wire(root.AddComponent<UIManager>(), ("_windowsContainer", container.transform),
                ("_desktopOpener", new (string, object)[] { ("_window", Prefab<PlainWindow>("Desktop")) }), ("_preventionLoopOpening", preventLoopOpening));
            root.SetActive(true);
            Settle();
            return manager;
        }

        /// <summary>
        /// Five frames are enough for every switch in these tests to finish.
        /// </summary>
        private static void Settle() => Engine.Run(5);

        private static T Result<T>(UniTask<T> task)
        {
            // A pending or faulted task fails here instead of being read.
            Assert.Equal(UniTaskStatus.Succeeded, task.Status);
            return task.GetAwaiter().GetResult();
        }

        [Fact]
        public void DesktopOpensAndWindowsOpenOverItAndGoBack()
        {
            var ui = Manager();
            var desktop = (PlainWindow)ui.DesktopWindow;
            Assert.Same(desktop, ui.CurrentWindow);
            Assert.True(ui.DesktopHandle.IsOpened);

            var store = Window<PlainWindow>("Store");
            var storeHandle = ui.Open(store, "gold");
            Settle();
            Assert.Same(store, ui.CurrentWindow);
            Assert.Equal("gold", ui.CurrentWindowHistoryData);
            // The opaque store hides the desktop beneath it.
            Assert.False(desktop.gameObject.activeSelf);

            var overlay = Window<PlainWindow>("Overlay", transparency: 1);
            ui.Open(overlay);
            Settle();
            Assert.Same(overlay, ui.CurrentWindow);
            Assert.True(store.gameObject.activeSelf);
            // The transparent overlay leaves the store active, yet the store's handle no longer
            // reports it as opened.
            Assert.False(storeHandle.IsOpened);

            ui.Back();
            Settle();
            Assert.Same(store, ui.CurrentWindow);
            // Unity's overloaded == reports a destroyed object as null: Back destroyed the
            // overlay.
            Assert.True(overlay == null);
            Assert.Equal(new[] { "show False", "hide False" }, overlay.Calls);
            // The store was hidden with toHistory true even under a transparent window, and it was
            // shown again with fromHistory true.
            Assert.Equal(new[] { "show False", "hide True", "show True" }, store.Calls);

            ui.Close(storeHandle);
            Settle();
            Assert.Same(desktop, ui.CurrentWindow);
            Assert.True(store == null);
            Assert.True(desktop.gameObject.activeSelf);
            // With only the desktop left, Back has nothing to close and returns a default handle.
            Assert.Equal(default, ui.Back());
        }

        [Fact]
        public void ClosingTheLastWindowWithNoDesktopHidesItAndLeavesNoneCurrent()
        {
            // A manager with nothing wired and no desktop opener, so closing its only window
            // leaves no window current.
            var ui = new GameObject("UI", typeof(RectTransform)).AddComponent<UIManager>();
            var a = Window<PlainWindow>("A");
            ui.Open(a);
            Settle();
            Assert.Same(a, ui.CurrentWindow);
            ui.Back();
            Settle();
            Assert.True(a == null);
            Assert.Null(ui.CurrentWindow);
            Assert.Equal(default, ui.Back());
        }

        [Fact]
        public void ScheduledWindowsComeWhenTheCurrentClosesAndReplaceClosesTheRest()
        {
            var ui = Manager();
            var a = Window<PlainWindow>("A");
            var scheduled = Window<PlainWindow>("Scheduled");
            var first = Window<PlainWindow>("First");
            ui.Open(a);
            Settle();
            ui.Open(scheduled, null, UIManager.EOpenType.Schedule);
            // ScheduleFirst queues ahead of the earlier Schedule, and neither shows while a is
            // current; CountAll 4 counts the desktop, a and both queued windows.
            ui.Open(first, null, UIManager.EOpenType.ScheduleFirst);
            Settle();
            Assert.Same(a, ui.CurrentWindow);
            Assert.False(first.gameObject.activeSelf);
            Assert.Equal(4, ui.CountAll);

            ui.Back();
            Settle();
            Assert.Same(first, ui.CurrentWindow);
            ui.Back();
            Settle();
            Assert.Same(scheduled, ui.CurrentWindow);

            var b = Window<PlainWindow>("B");
            var c = Window<PlainWindow>("C");
            ui.Open(b);
            Settle();
            // Replace destroys b and the scheduled window beneath it, leaving only the desktop and
            // c.
            ui.Open(c, null, UIManager.EOpenType.Replace);
            Settle();
            Assert.Same(c, ui.CurrentWindow);
            Assert.True(b == null && scheduled == null);
            Assert.Equal(2, ui.CountAll);

            ui.CloseAll();
            Settle();
            Assert.True(c == null);
            Assert.Same(ui.DesktopWindow, ui.CurrentWindow);
            Assert.Equal(1, ui.CountAll);
            ui.ClearHistory();
            // ClearHistory clears what HasOpenedUI reports, and a ScheduleFirst open afterwards
            // leaves CountAll at 1.
            Assert.False(ui.HasOpenedUI);
            ui.Open(Window<PlainWindow>("Later"), null, UIManager.EOpenType.ScheduleFirst);
            Assert.Equal(1, ui.CountAll);
        }

        [Fact]
        public void AnOpenWhileSwitchingIsRefusedWhenLoopOpeningIsPrevented()
        {
            var ui = Manager();
            var a = Window<PlainWindow>("A");
            var b = Window<PlainWindow>("B");
            Assert.NotEqual(default, ui.Open(a));
            // With prevention on, an Open while a's switch is still running is refused with a
            // default handle. Once things settle, the same Open succeeds.
            Assert.Equal(default, ui.Open(b));
            Settle();
            Assert.Same(a, ui.CurrentWindow);
            Assert.NotEqual(default, ui.Open(b));
            Settle();
            Assert.Same(b, ui.CurrentWindow);

            var free = Manager(preventLoopOpening: false);
            var c = Window<PlainWindow>("C");
            var d = Window<PlainWindow>("D");
            free.Open(c);
            // Without prevention, both opens go through in the same frame and d ends on top of c
            // and the desktop.
            free.Open(d);
            Settle();
            Assert.Same(d, free.CurrentWindow);
            Assert.Equal(3, free.CountAll);
        }

        [Fact]
        public void HandlesWaitForTheirWindowAndHandItsResult()
        {
            var ui = Manager();
            var a = Window<PlainWindow>("A");
            var handle = ui.Open(a);
            var open = handle.WaitOpen();
            var openView = handle.WaitOpenView();
            Settle();
            Assert.Same(a, Result(open));
            // Both waits resolve to the window itself once it has opened.
            Assert.Same(a, Result(openView));

            var closeView = handle.WaitCloseView();
            var close = handle.WaitClose();
            var pick = Window<PickWindow>("Pick");
            var result = new UIManager.ResultWindowHandle<int>(ui.Open(pick)).WaitResult();
            Settle();
            Assert.Equal(UniTaskStatus.Succeeded, closeView.Status);
            // Covering a with the opaque pick ends a's view, but a stays in history, so its close
            // wait is still pending.
            Assert.Equal(UniTaskStatus.Pending, close.Status);
            ui.Open(Window<PlainWindow>("Over"));
            Settle();
            ui.Back();
            Settle();
            // Covering the pick window and uncovering it again does not finish its result; only
            // closing it does.
            Assert.Equal(UniTaskStatus.Pending, result.Status);

            pick.Choice = 7;
            pick.Close();
            Settle();
            // The result is the Choice at the moment the window closed.
            Assert.Equal(7, Result(result));
            Assert.Equal(UniTaskStatus.Pending, close.Status);

            handle.Close();
            Settle();
            // Closing a itself completes the close wait.
            Assert.Equal(UniTaskStatus.Succeeded, close.Status);
        }

        [Fact]
        public void AnOpenerLoadsItsPrefabOnceAndOpensItUnderTheContainer()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "catalog"), "ui/settings\tui\n");
            File.WriteAllText(Path.Combine(folder, "ui"), $"ui/settings\tUnityEngine.GameObject\t{typeof(SettingsWindow).FullName}\n");
            // The catalog and bundle files in the temp folder let the AssetRef name "ui/settings"
            // resolve to a GameObject carrying SettingsWindow.
            AssetBundleLoader.BundlesPath = folder;
            var ui = Manager();
            SimpleOpenUIWindow<SettingsWindow>.Opener Opener(string name) =>
                Engine.Wire(new SimpleOpenUIWindow<SettingsWindow>.Opener(), ("_windowRef", new AssetRef(name)));
            var settings = Opener("ui/settings");
            // A second opener for the same asset name, used to check that the prefab is not loaded
            // twice.
            var again = Opener("ui/settings");

            settings.Open("audio");
            Settle();
            Assert.True(settings.IsOpened);
            Assert.True(settings.IsLoaded);
            var window = Assert.IsType<SettingsWindow>(ui.CurrentWindow);
            // The instance is parented to the manager's first child, the windows container, and is
            // linked back to the manager.
            Assert.Same(ui.transform.GetChild(0), window.transform.parent);
            Assert.Same(ui, window.Manager);

            settings.Close();
            Settle();
            Assert.False(settings.IsOpened);
            again.Open();
            Settle();
            Assert.True(again.IsOpened);
            // After a close and a reopen through the other opener, exactly one object with the
            // asset name exists, inactive ones included.
            Assert.Single(Object.FindObjectsOfType<GameObject>(true), go => go.name == "ui/settings");

            // A name missing from the catalog opens nothing and returns a default handle.
            Assert.Equal(default, Opener("ui/missing").Open());
        }
    }
}
