/*
 * Drives Unity UI components through frames of the EngineTest engine: tweens and a fading panel,
 * the orbit drag panel, the operator preview stage, a collection binder feeding an
 * EnhancedScroller, gamepad binders for tabs, scroll, slider and toggle group, selection fallback
 * and highlight, and theme-styled images. Objects are mostly built inactive with Node, given
 * components and wired with Add, and only then activated, so the wired values are in place when
 * Unity runs Awake and OnEnable. Tests that set Gamepad.current clear it in finally so the pad
 * made there does not reach later tests.
 */
using System.Linq;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.View;
using CombatMaster.View.Lobby;
using Cysharp.Threading.Tasks;
using CombatMaster.View.Binders;
using CombatMaster.View.DOTweenAnim;
using CombatMaster.View.UI;
using CombatMaster.View.UI.UIInfo;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

namespace CombatMaster.Tests
{
    public class ViewTests : EngineTest
    {
        /// <summary>
        /// View model whose bindable Weapons property exposes Items, the path the collection binder
        /// is given.
        /// </summary>
        private class ListViewModel : APropertyBindableBehaviour
        {
            public readonly Collection Items = new(new[] { "AK-12", "MP5", "Knife" });
            [Bindable] private Collection Weapons => Items;
        }

        private static GameObject Node(string name, GameObject parent = null, bool active = true)
        {
            // Each node gets a RectTransform so it can sit under UI layouts.
            var go = new GameObject(name, typeof(RectTransform));
            go.SetActive(active);
            if (parent != null) go.transform.SetParent(parent.transform);
            return go;
        }

        /// <summary>
        /// Attaches T and hands it, with field name and value pairs, to Engine.Wire, returning what
        /// Wire returns.
        /// </summary>
        private static T Add<T>(GameObject go, params (string, object)[] fields) where T : Component => Engine.Wire(go.AddComponent<T>(), fields);

        [Fact]
        public void TweensPlayToTheirEndValuesAndTemporaryShowFades()
        {
            var go = Node("Badge", active: false);
            // With an offset of 0.5 the scale should peak near 1.5 after 0.2 seconds and settle at
            // exactly one after another 0.2, by which time the completion callback has run and
            // IsRunning is false.
            var scale = Add<TweenScale>(go, ("_offset", new Vector3(0.5f, 0.5f, 0.5f)), ("_timeToOffset", 0.2f), ("_timeToBase", 0.2f));
            Add<CanvasGroup>(go);
            var show = Add<TemporaryShow>(go, ("_speedAppearance", 4f), ("_speedDisappearance", 4f));
            Node("Glow", go, active: false);
            var enable = Add<TweenEnable>(go, ("_enabledTo", true), ("_delay", 0.1f));
            go.SetActive(true);
            var done = false;
            scale.Play(0f, () => done = true).Forget();
            Assert.True(Engine.RunUntil(() => go.transform.localScale.x >= 1.5f, 30));
            Assert.True(Engine.RunUntil(() => done, 30));
            Assert.Equal(Vector3.one, go.transform.localScale);
            Assert.False(scale.IsRunning());

            // The 0.1 second delay keeps the child inactive right after Play and enables it within
            // ten frames.
            enable.Play().Forget();
            Assert.False(go.transform.GetChild(0).gameObject.activeSelf);
            Engine.Run(10);
            Assert.True(go.transform.GetChild(0).gameObject.activeSelf);

            var group = go.GetComponent<CanvasGroup>();
            // With speeds of 4 the alpha is part way after three frames, and once the task ends
            // the group is fully visible and blocks raycasts; Hide brings it back to zero alpha
            // and not interactable.
            var shown = show.Show();
            Engine.Run(3);
            Assert.True(group.alpha > 0f && group.alpha < 1f);
            Assert.True(Engine.RunUntil(() => shown.Status != UniTaskStatus.Pending, 60));
            Assert.True(show.IsShowing && group.alpha >= 1f && group.blocksRaycasts);
            show.Hide();
            Engine.Run(30);
            Assert.True(!show.IsShowing && group.alpha <= 0f && !group.interactable);
        }

        [Fact]
        public void TheOrbitPanelTurnsOnDragAndAutoRotatesWhileNotDragged()
        {
            var orbit = Node("Orbit");
            var panel = Add<OrbitRotateDragPanel>(Node("Panel", active: false), ("_orbitTransform", orbit.transform));
            panel.gameObject.SetActive(true);
            Engine.Frame();
            // A leftward drag of 100 points turns the orbit to a positive yaw under 90 degrees.
            panel.OnBeginDrag(null);
            panel.OnDrag(new PointerEventData(null) { delta = new Vector2(-100f, 0f) });
            var dragged = orbit.transform.localEulerAngles.y;
            Assert.True(dragged > 0f && dragged < 90f);
            // Auto rotation is held off while dragging, so 60 frames leave the yaw unchanged;
            // after OnEndDrag the same 60 frames at speed 30 add 30 degrees.
            panel.AutoRotationSpeed = 30f;
            Engine.Run(60);
            Assert.Equal(dragged, orbit.transform.localEulerAngles.y, 3);
            panel.OnEndDrag(null);
            Engine.Run(60);
            Assert.Equal(dragged + 30f, orbit.transform.localEulerAngles.y, 1);
        }

        [Fact]
        public void TheOrbitPanelTiltsWithinItsRangeBothWaysByDragAndBackByThePad()
        {
            var orbit = Node("Orbit");
            var panel = Add<OrbitRotateDragPanel>(Node("Panel"), ("_orbitTransform", orbit.transform));
            Engine.Frame();
            // DeltaAngle maps the z Euler angle into -180 to 180, so a tilt below zero reads as
            // negative.
            float Tilt() => Mathf.DeltaAngle(0f, orbit.transform.localEulerAngles.z);
            void Drag(float y) { for (var i = 0; i < 60; i++) panel.OnDrag(new PointerEventData(null) { delta = new Vector2(0f, y) }); }
            // Sixty drags per direction, alternating, must each time leave the tilt between 60 and
            // 70 degrees in size, with sign opposite to the drag, so the range holds both ways.
            foreach (var y in new[] { -10f, 10f, -10f, 10f })
            {
                Drag(y);
                Assert.InRange(-Tilt() * Mathf.Sign(y), 60f, 70f);
            }
            // The last drag leaves a negative tilt, and holding the right stick down for 30 frames
            // must bring it to zero or above.
            var pad = Gamepad.current = new Gamepad();
            try
            {
                pad.rightStick.y.Set(-1f);
                Engine.Run(30);
                Assert.InRange(Tilt(), 0f, 120f);
            }
            finally
            {
                Gamepad.current = null;
            }
        }

        [Fact]
        public void TheOperatorStageAskedTwiceWhileLoadingShowsOneOperator()
        {
            // GDInfoRuntime is created from the GDI/GDInfo resource before any operator is
            // requested.
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            var stage = Node("OperatorPreview").AddComponent<OperatorPreview>();
            var spawn = Node("Spawn", stage.gameObject).transform;
            Engine.Wire(stage, ("_operatorSpawns", new[] { spawn }));
            var layla = EntityType.Parse("Operators:0:2");
            // Both requests start before either finishes, and after both complete only one
            // PlayerMobView may sit under the spawn point.
            var first = stage.ShowOperator(layla);
            var second = stage.ShowOperator(layla);
            Assert.True(Engine.RunUntil(() => first.Status != UniTaskStatus.Pending && second.Status != UniTaskStatus.Pending, 10));
            Assert.Single(spawn.GetComponentsInChildren<PlayerMobView>(true));
        }

        [Fact]
        public void TheCollectionBinderFillsTheScrollerAndFollowsChanges()
        {
            var list = Node("List", active: false);
            var viewModel = list.AddComponent<ListViewModel>();
            var prefab = Node("Row", active: false).AddComponent<ItemRenderer>();
            var scroller = Node("Scroller", list).AddComponent<EnhancedScroller>();
            // The binder gets a nested input whose _path names the view model's Weapons property.
            Add<EnhancedCollectionBinder>(scroller.gameObject, ("_scroller", scroller), ("_prefab", prefab), ("_input", new (string, object)[] { ("_path", "Weapons") }));
            list.SetActive(true);
            Engine.Frame();
            // Each cell carries its item as data, in list order, and is parented to the scroller.
            Assert.Equal(new object[] { "AK-12", "MP5", "Knife" }, scroller.Cells.Select(c => c.data));
            Assert.All(scroller.Cells, c => Assert.Same(scroller.transform, c.transform.parent));
            // After the change notice the cells match the shortened list, and Knife's cell has
            // dataIndex 1.
            viewModel.Items.Items.RemoveAt(1);
            viewModel.OnPropertyChanged("Weapons");
            Assert.Equal(new object[] { "AK-12", "Knife" }, scroller.Cells.Select(c => c.data));
            Assert.Equal(1, scroller.Cells[1].dataIndex);
        }

        [Fact]
        public void GamepadBindersMoveTabsScrollSlidersAndTogglesWithThePad()
        {
            var pad = Gamepad.current = new Gamepad();
            try
            {
                var events = new GameObject("EventSystem").AddComponent<EventSystem>();
                var tabsGo = Node("Tabs", active: false);
                tabsGo.AddComponent<HorizontalLayoutGroup>();
                var shoulders = Node("Shoulders", active: false);
                var clicked = new int[3];
                for (var i = 0; i < 3; i++)
                {
                    var index = i;
                    Node("Tab" + i, tabsGo).AddComponent<Button>().onClick.AddListener(() => clicked[index]++);
                }
                Add<GamepadTabsBinder>(tabsGo, ("_shoulders", shoulders), ("_padding", 40));
                var scroll = Node("Scroll", active: false).AddComponent<ScrollRect>();
                Add<GamepadScroll>(scroll.gameObject, ("_sensitivity", 1f));
                var slider = Node("Volume", active: false).AddComponent<Slider>();
                slider.wholeNumbers = true;
                slider.maxValue = 10;
                Add<GamepadSliderBinder>(slider.gameObject, ("_maxDelayTime", 0.5f), ("_minDelayTime", 0.1f), ("_deadValue", 0.2f), ("_useDPad", true));
                var groupGo = Node("Quality", active: false);
                var group = groupGo.AddComponent<ToggleGroup>();
                var toggles = Enumerable.Range(0, 3).Select(i => Node("Q" + i, groupGo).AddComponent<Toggle>()).ToArray();
                foreach (var toggle in toggles) toggle.group = group;
                toggles[0].isOn = true;
                Add<GamepadToggleGroupBinder>(groupGo, ("_toggleGroup", group));
                foreach (var go in new[] { tabsGo, scroll.gameObject, slider.gameObject, groupGo }) go.SetActive(true);

                // Pressing and releasing the right shoulder over two frames clicks tab 1 only,
                // shows the shoulders object and applies the left padding of 40.
                pad.rightShoulder.Set(1f);
                Engine.Frame();
                pad.rightShoulder.Set(0f);
                Engine.Frame();
                Assert.True(shoulders.activeSelf);
                Assert.Equal(40, tabsGo.GetComponent<HorizontalLayoutGroup>().padding.left);
                Assert.Equal(new[] { 0, 1, 0 }, clicked);

                // Holding the stick up for 30 frames with sensitivity 1 moves the vertical
                // position to 0.5.
                pad.rightStick.y.Set(1f);
                Engine.Run(30);
                pad.rightStick.y.Set(0f);
                Assert.Equal(0.5f, scroll.verticalNormalizedPosition, 2);

                events.SetSelectedGameObject(slider.gameObject);
                // The first frame of a held d-pad right steps the slider by one, and 60 more
                // frames repeat the step, using the delays set from 0.5 down to 0.1, until it
                // reaches at least 4.
                pad.dpad.right.Set(1f);
                Engine.Run(1);
                Assert.Equal(1f, slider.value);
                Engine.Run(60);
                Assert.True(slider.value >= 4f);
                pad.dpad.right.Set(0f);

                events.SetSelectedGameObject(toggles[0].gameObject);
                // Left from the first toggle turns on the last one.
                pad.dpad.left.Set(1f);
                Engine.Frame();
                Assert.Equal(new[] { false, false, true }, toggles.Select(t => t.isOn));
            }
            finally
            {
                Gamepad.current = null;
            }
        }

        [Fact]
        public void FocusComesBackToTheMenuAndANavigationSelectableLightsUpWhenSelected()
        {
            var events = new GameObject("EventSystem").AddComponent<EventSystem>();
            // The menu button sits under the EventSystem object, and selecting Play must show its
            // highlight object.
            var menu = Node("Menu", events.gameObject).AddComponent<Button>();
            var highlight = Node("Highlight", active: false);
            var play = Add<NavigationSelectable>(Node("Play", active: false), ("_selectedObjects", new[] { highlight }));
            play.gameObject.SetActive(true);
            events.SetSelectedGameObject(play.gameObject);
            Assert.True(highlight.activeSelf);

            var popup = Node("PopupButton");
            popup.AddComponent<Button>();
            popup.AddComponent<SafeSelectOnDisable>();
            // Two frames run before the popup is selected; once it is destroyed while selected,
            // the selection must end on the menu button within three frames.
            Engine.Run(2);
            events.SetSelectedGameObject(popup);
            Object.Destroy(popup);
            Engine.Run(3);
            Assert.Same(menu.gameObject, events.currentSelectedGameObject);
        }

        [Fact]
        public void AStyledImageTakesTheStyleOfTheCurrentTheme()
        {
            // Builds a theme with a single Accent image style of the given color.
            ThemeUIInfo Theme(Color accent) => Engine.Wire(ScriptableObject.CreateInstance<ThemeUIInfo>(),
                ("_imageStyles", new object[] { new (string, object)[] { ("Style", ImageStyleType.Accent), ("Color", accent) } }));
            var image = Add<StyledImage>(Node("Button", active: false), ("_style", new (string, object)[] { ("_imageStyle", ImageStyleType.Accent) }));
            var plain = Node("Plain", active: false).AddComponent<StyledImage>();
            image.gameObject.SetActive(true);
            plain.gameObject.SetActive(true);
            Engine.Run(2);
            // Only the image set to the Accent style takes the theme color, the unstyled one keeps
            // white, and a second theme replaces red with blue.
            UIInfo.OnChangeCurrentTheme.Invoke(Theme(Color.red));
            Assert.Equal(Color.red, image.color);
            Assert.Equal(Color.white, plain.color);
            UIInfo.OnChangeCurrentTheme.Invoke(Theme(Color.blue));
            Assert.Equal(Color.blue, image.color);
        }
    }
}
