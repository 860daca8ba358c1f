/*
 * Tests the audio layer against a mixer with Master, UI, LobbyMusic and BattleLP groups and a
 * library of four generated clips keyed 1 and 30001 to 30003. Each test starts from the
 * constructor's fixture. That fixture is an inactive root holding the main AudioSource and an
 * AudioManager wired to the library, and it is activated only after wiring. Playback is observed
 * either through AudioSource state or through engine log lines, from which ClipOf pulls the clip
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Telnovik.Audio;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace CombatMaster.Tests
{
    public class AudioTests : EngineTest
    {
        /// <summary>
        /// The mixer lists its groups by path and exposes two parameters, UIVolume and
        /// LobbyMusicVolume, which the volume test reads back.
        /// </summary>
        private readonly AudioMixer _sound = new("Sound", new[] { "Master", "Master/UI", "Master/LobbyMusic", "Master/BattleLP" }, "UIVolume", "LobbyMusicVolume");
        private readonly AudioLibrary _library;
        private readonly AudioSource _main;
        private readonly AudioManager _manager;

        public AudioTests()
        {
            (string, object)[] Clip(string name, int key, float seconds) =>
                new (string, object)[] { ("_name", name), ("_key", key), ("_clip", AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false)) };
            _library = Engine.Wire(ScriptableObject.CreateInstance<AudioLibrary>(), ("_clips", new object[]
            {
                Clip("click", 1, 0.1f), Clip("theme_a", 30001, 1f), Clip("theme_b", 30002, 1f), Clip("theme_c", 30003, 1f)
            }));
            var root = new GameObject("Audio");
            // The root stays inactive until every field is wired, because _initOnEnable makes the
            // manager start up as soon as it becomes active.
            root.SetActive(false);
            _main = root.AddComponent<AudioSource>();
            _main.outputAudioMixerGroup = _sound.FindMatchingGroups("Master")[0];
            _manager = Engine.Wire(root.AddComponent<AudioManager>(), ("_initOnEnable", true), ("_music", _sound), ("_sound", _sound),
                ("_uiAudioSource", _main), ("_libs", new object[] { new (string, object)[] { ("Library", _library), ("Source", _main) } }));
            root.SetActive(true);
        }

        /// <summary>
        /// Takes the word after "plays " or "plays one shot ", so a line ending "plays one shot
        /// click" yields "click".
        /// </summary>
        private static string ClipOf(string line) => Regex.Match(line, @"plays (?:one shot )?(\S+)").Groups[1].Value;

        /// <summary>
        /// Every call wires a fresh AudioItem with the same library, key and 0.8 volume.
        /// </summary>
        private AudioItem Item(int key) => Engine.Wire(new AudioItem(), ("_library", _library), ("_clip", key), ("_volume", 0.8f));

        [Fact]
        public void LibraryPlaysThroughPooledSourcesRoutedByClipKey()
        {
            Assert.Same(_manager, AudioManager.Ref);
            // Key 30001 routes to LobbyMusic, while key 1 later routes to UI on the same source.
            // The group is chosen per play from the clip key. Pooled sources are parented under
            // the main source's transform.
            var first = _library.PlaySimple(30001, 1f);
            var second = _library.PlayLooped(30002, 0.5f);
            Assert.NotSame(first, second);
            Assert.Equal("LobbyMusic", first.outputAudioMixerGroup.name);
            Assert.True(second.loop && second.isPlaying);
            Assert.Same(_main.transform, first.transform.parent);

            // 70 frames outlast the 1 s clip, so the first source is idle and PlaySimple hands
            // that same pooled instance back.
            Engine.Run(70);
            Assert.False(first.isPlaying);
            Assert.Same(first, _library.PlaySimple(1, 1f));
            Assert.Equal("UI", first.outputAudioMixerGroup.name);
        }

        [Fact]
        public void ItemCopiesShareTheirSourceSoStopAndFadeOutReachIt()
        {
            var item = Item(30001);
            // Stop called through the copy must silence the item it was copied from.
            var copy = item;
            item.PlayLooped();
            Assert.True(copy.IsPlaying);
            copy.Stop();
            Assert.False(item.IsPlaying);

            item.PlayLooped();
            // Two frames in, the fade has begun, so the volume is below 0.8 while the item still
            // plays. After 60 more frames the fade has finished and stopped it.
            item.StopWithFadeOut().Forget();
            Engine.Run(2);
            Assert.True(item.IsPlaying && item.GetVolume() < 0.8f);
            Engine.Run(60);
            Assert.False(item.IsPlaying);

            var other = Item(30002);
            // The paused item is stopped after another item starts, and that stop must not silence
            // the other item.
            item.Play();
            item.Pause();
            other.Play();
            item.Stop();
            Assert.True(other.IsPlaying);
        }

        [Fact]
        public void NamedSetStopsWhatItStartedByName()
        {
            var set = new GameObject("Set");
            set.SetActive(false);
            // The set is wired before it enables, with one entry mapping the name "alarm" to a
            // key-30003 item.
            Engine.Wire(set.AddComponent<NamedAudioItemSet>(), ("_clips", new object[] { new (string, object)[] { ("Name", "alarm"), ("Clip", Item(30003)) } }));
            set.SetActive(true);
            var named = set.GetComponent<NamedAudioItemSet>();
            named.PlayLooped("alarm");
            // A separately built item for key 30003 reports playing, so playing state follows
            // library and key rather than the item instance.
            Assert.True(Item(30003).IsPlaying);
            named.Stop("alarm");
            Assert.False(Item(30003).IsPlaying);
        }

        [Fact]
        public void PlaylistPlaysEverySongOnceInRandomOrder()
        {
            // The fixed seed makes the shuffle repeatable. The assertion sorts the order, so it
            // checks only that each song appears and the count, not a sequence.
            UnityEngine.Random.InitState(7);
            var started = new List<string>();
            Engine.Log = line => started.Add(ClipOf(line));
            var playlist = new AudioPlaylist();
            playlist.PlayPlaylist(new List<AudioItem> { Item(30001), Item(30002), Item(30003) });
            // 400 frames cover three 1 s songs in turn. Exactly three log lines means no song
            // started twice.
            Engine.Run(400);
            var order = started.Where(s => s.StartsWith("theme")).Distinct().ToList();
            Assert.Equal(new[] { "theme_a", "theme_b", "theme_c" }, order.OrderBy(s => s));
            Assert.Equal(3, started.Count);

            // Starting the playlist twice with no list must leave just one source playing.
            playlist.PlayPlaylist();
            playlist.PlayPlaylist();
            Engine.Run(2);
            Assert.Single(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying);
        }

        [Fact]
        public void VolumeSettersReachTheMixerAndLowpassSwapsGroups()
        {
            // Linear 0.5 becomes about -6.02 dB (20·log10 0.5), and 0 lands at the -80 dB floor.
            // The overall volume goes to AudioListener.volume, not the mixer.
            _manager.SetUISfxVolume(0.5f);
            _manager.SetLobbyMusicVolume(0f);
            _manager.SetOverallVolume(0.3f);
            Assert.True(_sound.GetFloat("UIVolume", out var ui) && Mathf.Abs(ui + 6.02f) < 0.01f);
            Assert.True(_sound.GetFloat("LobbyMusicVolume", out var music) && music == -80f);
            Assert.Equal(0.3f, AudioListener.volume);

            // The lowpass state swaps the main source's output group to BattleLP and back to
            // Master.
            _manager.SetBattleLowpassState(true);
            Assert.Equal("BattleLP", _main.outputAudioMixerGroup.name);
            _manager.SetBattleLowpassState(false);
            Assert.Equal("Master", _main.outputAudioMixerGroup.name);
        }

        [Fact]
        public void UiSoundComponentsPlayWhenTheirEventArrives()
        {
            var played = new List<string>();
            Engine.Log = line => played.Add(line);
            // Each widget is built inactive so its sound component is wired before it enables.
            GameObject Widget<TWidget, TSound>(params (string, object)[] sound) where TWidget : Component where TSound : Component
            {
                var go = new GameObject(typeof(TWidget).Name);
                go.SetActive(false);
                go.AddComponent<TWidget>();
                Engine.Wire(go.AddComponent<TSound>(), sound);
                go.SetActive(true);
                return go;
            }
            var button = Widget<Button, EventAudioButtonClick>(("_item", Item(1)));
            var toggle = Widget<Toggle, EventAudioToggle>(("_itemOn", Item(30001)), ("_itemOff", Item(30002)));
            var slider = Widget<Slider, EventAudioSlider>(("_item", Item(1)));
            // One frame lets the new components finish starting before events are sent.
            Engine.Frame();
            var pointer = new PointerEventData(null);

            // Expected sequence: the button click plays click, and the toggle's two clicks play
            // theme_a for on and theme_b for off. The slider's change to 0.2 before pointer down
            // plays nothing, and the two changes after pointer down play click only once.
            ExecuteEvents.Execute(button, pointer, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.Execute(toggle, pointer, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.Execute(toggle, pointer, ExecuteEvents.pointerClickHandler);
            slider.GetComponent<Slider>().value = 0.2f;
            ExecuteEvents.Execute(slider, pointer, ExecuteEvents.pointerDownHandler);
            slider.GetComponent<Slider>().value = 0.4f;
            slider.GetComponent<Slider>().value = 0.6f;

            Assert.Equal(new[] { "click", "theme_a", "theme_b", "click" }, played.Select(ClipOf));
        }
    }
}
