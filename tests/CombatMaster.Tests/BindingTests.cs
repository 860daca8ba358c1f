/*
 * Exercises the binding layer. Binders on child objects read members marked Bindable, or call
 * members marked Callable, through path strings. They refresh when the view model raises a change,
 * and a binder answers to the nearest view model above it. Two small view models defined here
 * supply the members. The last tests use game view models and a toggle group. Each panel is built
 * inactive, activated once its binders exist, and given one engine frame for the first refresh.
 */
using System.Collections.Generic;
using CombatMaster.View.Binders;
using CombatMaster.View.UI;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CombatMaster.Tests
{
    public class BindingTests : EngineTest
    {
        /// <summary>
        /// Mixes members with and without attributes. Nickname, IsTab and Rename are reachable from
        /// binders; Secret and Wipe are not.
        /// </summary>
        private class ProfileViewModel : APropertyBindableBehaviour
        {
            public string Name = "Ghost";
            public int Tab = 1;
            public int Renames;

            [Bindable] private string Nickname => Name;
            /// <summary>
            /// A bindable method with an argument: the path "IsTab(1)" passes 1, so each tab binder
            /// compares its own number with Tab.
            /// </summary>
            [Bindable] private bool IsTab(int tab) => Tab == tab;
            private string Secret => "hidden";

            [Callable]
            private void Rename(string name)
            {
                Name = name;
                Renames++;
                // Only Nickname is announced, so a rename refreshes the nickname text and leaves
                // the tab binders untouched.
                OnPropertyChanged(nameof(Nickname));
            }

            private void Wipe() => Name = null;
        }

        private class SettingsViewModel : APropertyBindableBehaviour
        {
            [Bindable] public int Quality { get; set; } = 1;
            [Bindable] public bool Vsync { get; private set; }
        }

        private static (string, object)[] Path(string path) => new (string, object)[] { ("_path", path) };

        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
        }

        private static T Bound<T>(GameObject parent, string path) where T : ABinder =>
            Engine.Wire(Child(parent, path).AddComponent<T>(), ("_input", Path(path)));

        private static GameObject Panel<T>(out T viewModel) where T : APropertyBindableBehaviour
        {
            // The panel is created inactive, so the view model and all binders are added before
            // any of them is enabled.
            var panel = new GameObject(typeof(T).Name, typeof(RectTransform));
            panel.SetActive(false);
            viewModel = panel.AddComponent<T>();
            return panel;
        }

        [Fact]
        public void ViewModelValuesReachTheirWidgetsAndAButtonCallsItsCallable()
        {
            var panel = Panel(out ProfileViewModel profile);
            var nickname = Bound<TextBinder>(panel, "Nickname").GetComponent<Text>();
            var tab1 = Bound<ActiveBinder>(panel, "IsTab(1)").gameObject;
            // The spaces around this path are expected to be ignored, so this binder behaves
            // exactly like IsTab(2).
            var tab2 = Bound<ActiveBinder>(panel, " IsTab(2) ").gameObject;
            var rename = Bound<ButtonBinder>(panel, "Rename(Viper)").GetComponent<Button>();
            panel.SetActive(true);
            Engine.Frame();
            Assert.Equal("Ghost", nickname.text);
            Assert.True(tab1.activeSelf);
            Assert.False(tab2.activeSelf);

            profile.Tab = 2;
            // A change with no name refreshes every binder, so the two tab binders swap.
            profile.OnPropertyChanged();
            Assert.False(tab1.activeSelf);
            Assert.True(tab2.activeSelf);

            // The click calls Rename("Viper"), which raises Nickname itself, so the text changes
            // without another frame.
            rename.OnPointerClick(null);
            Assert.Equal(1, profile.Renames);
            Assert.Equal("Viper", nickname.text);
        }

        [Fact]
        public void ANamedChangeReachesOnlyThatMembersBindersOfThisViewModel()
        {
            var panel = Panel(out ProfileViewModel outer);
            var outerName = Bound<TextBinder>(panel, "Nickname").GetComponent<Text>();
            var tab1 = Bound<ActiveBinder>(panel, "IsTab(1)").gameObject;
            var inner = Child(panel, "Friend").AddComponent<ProfileViewModel>();
            var innerName = Bound<TextBinder>(inner.gameObject, "Nickname").GetComponent<Text>();
            panel.SetActive(true);
            Engine.Frame();

            outer.Name = "Outer";
            outer.Tab = 2;
            inner.Name = "Inner";
            // Only the outer view model's Nickname binders refresh. The tab binder keeps showing
            // the old Tab value. The inner view model's binder, though on a descendant object,
            // still shows Ghost until the inner view model refreshes itself.
            outer.OnPropertyChanged("Nickname");
            Assert.Equal("Outer", outerName.text);
            Assert.True(tab1.activeSelf);
            Assert.Equal("Ghost", innerName.text);
            inner.RefreshAll();
            Assert.Equal("Inner", innerName.text);
        }

        [Fact]
        public void MembersWithoutTheAttributeAreNotBound()
        {
            var warnings = new List<string>();
            // Warnings are collected instead of discarded as EngineTest sets up. Clicking the
            // unbound Wipe is expected to log one that names it.
            Engine.Log = warnings.Add;
            var panel = Panel(out ProfileViewModel profile);
            var secret = Bound<TextBinder>(panel, "Secret").GetComponent<Text>();
            var wipe = Bound<ButtonBinder>(panel, "Wipe").GetComponent<Button>();
            panel.SetActive(true);
            Engine.Frame();
            wipe.OnPointerClick(null);
            // Secret has no Bindable attribute, so its text is never set and stays null.
            Assert.Null(secret.text);
            Assert.Equal("Ghost", profile.Name);
            Assert.Contains(warnings, w => w.Contains("'Wipe'"));
        }

        [Fact]
        public void ASpriteSheetBinderHidesItsImageWhileTheSheetIsNone()
        {
            // The emblem view model reads game data and the signed-in profile, so both are set up
            // first.
            CombatMaster.GDI.GDInfoRuntime.Create(Resources.Load<CombatMaster.GDI.GDInfo>("GDI/GDInfo"));
            AccountTests.SignIn("Uma");
            var panel = Panel(out EmblemViewModel _);
            var icon = Child(panel, "IconSheet");
            var image = icon.AddComponent<Image>();
            Engine.Wire(icon.AddComponent<SpriteAnimationSheetBinder>(), ("_input", Path("IconSheet")), ("_image", image),
                ("_spriteAnimation", icon.AddComponent<SpriteAnimation>()), ("_disableOnNullSprite", true));
            panel.SetActive(true);
            Engine.Frame();
            // The profile's icon sheet is none here, and with _disableOnNullSprite set the image
            // is switched off.
            Assert.False(image.enabled);
        }

        [Fact]
        public void ToggleGroupSelectsOneToggleAndBindsTheIndexAndABool()
        {
            var panel = Panel(out SettingsViewModel settings);
            var vsync = Child(panel, "Vsync").AddComponent<GoToggleBooleanBinder>();
            var states = new bool[3];
            var toggles = new GoToggle[3];
            var group = Engine.Wire(Child(panel, "Quality").AddComponent<GoToggleGroup>(), ("_input", Path("Quality")));
            for (var i = 2; i >= 0; i--) // they join the group in another order than their indices
            {
                var index = i;
                var toggle = Child(panel, $"Quality{i}").AddComponent<Toggle>();
                toggle.onValueChanged.AddListener(on => states[index] = on);
                toggles[i] = Engine.Wire(toggle.gameObject.AddComponent<GoToggle>(), ("_toggleGroup", group), ("_toggleGroupIndex", i), ("Toggle", toggle));
            }
            Engine.Wire(vsync, ("_toggle", toggles[2]), ("_input", Path("Vsync")));
            panel.SetActive(true);
            Engine.Frame();
            // Quality starts at 1, so after the first frame only toggle 1 is on, even though it
            // joined the group second.
            Assert.Equal(new[] { false, true, false }, states);

            toggles[2].OnPointerClick(null);
            Assert.Equal(new[] { false, false, true }, states);
            // Clicking toggle 2 writes its index into Quality. The boolean binder on that toggle
            // sets Vsync true through its private setter.
            Assert.Equal(2, settings.Quality);
            Assert.True(settings.Vsync);

            settings.Quality = 0;
            // In the other direction, a named Quality change switches toggle 0 on. As toggle 2
            // turns off, Vsync goes back to false.
            settings.OnPropertyChanged(nameof(settings.Quality));
            Assert.Equal(new[] { true, false, false }, states);
            Assert.False(settings.Vsync);

            // a hidden toggle keeps its Toggle and is switched with the others
            toggles[1].OnPointerClick(null);
            toggles[1].gameObject.SetActive(false);
            toggles[0].OnPointerClick(null);
            // Toggle 1 was on when it was hidden, yet selecting toggle 0 turned it off.
            Assert.Equal(new[] { true, false, false }, states);
        }
    }
}
