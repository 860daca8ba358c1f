/*
 * Owns the game's mixers and a list of library–source pairs, and exposes itself through the static
 * Ref set on each enable, so the most recently enabled instance wins. Init hands each library its
 * paired source, either automatically on enable or when called after the libraries are loaded.
 * Volume setters store the value for the getters and push it either to the global listener or to a
 * mixer channel by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

namespace Telnovik.Audio
{
    /// <summary>
    /// Управляет аудиопотоком, передавая звуки в библиотеку
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        [SerializeField] private bool _initOnEnable;
        [SerializeField] private AudioMixer _music;
        [SerializeField] private AudioMixer _sound;

        [SerializeField] private List<LibrarySourcePair> _libs;
        [SerializeField] private AudioSource _uiAudioSource;

        [SerializeField, Range(0, 5000)] private float _lowPassValue;

        /// <summary>
        /// Returns default when the field holds no object reference; the is-null test skips Unity's
        /// destroyed-object check.
        /// </summary>
        public AudioSource UIAudioSource => _uiAudioSource is null ? default : _uiAudioSource;
        public static AudioManager Ref;

        public float OverallVolume => _overallVolume;
        public float MusicLobbyVolume => _musicLobbyVolume;
        public float SfxUIVolume => _sfxUIVolume;
        public bool Mute { get => _isMuted; set => _isMuted = value; }

        private AudioMixer _resourcesMusic;
        private AudioMixer _resourcesSound;

        private float _overallVolume;
        private float _musicLobbyVolume;
        private float _musicBattleVolume;
        private float _sfxUIVolume;
        private float _sfxBattleVolume;

        private bool _isMuted;

        private void OnEnable()
        {
            Ref = this;
            if (_initOnEnable)
            {
                Init();
            }
        }

        public void SetOverallVolume(float value)
        {
            _overallVolume = value;
            // Scales every sound the listener hears, independent of the mixers.
            AudioListener.volume = value;
        }

        public void SetLobbyMusicVolume(float value)
        {
            _musicLobbyVolume = value;
            _music.SetChannelVolume(30, value);
        }

        public void SetBattleMusicVolume(float value)
        {
            _musicBattleVolume = value;
            _music.SetChannelVolume(31, value);
        }


        public void SetUISfxVolume(float value)
        {
            _sfxUIVolume = value;
            _sound.SetChannelVolume(0, value);
        }

        public void SetBattleSfxVolume(float value)
        {
            _sfxBattleVolume = value;
            _sound.SetChannelVolume(1, value);
        }

        public void SetBattleLowpassState(bool active)
        {
            for (int i = 0; i < _libs.Count; i++)
            {
                if (active)
                {
                    // When active, each paired source moves to the group AudioHelpers names for
                    // "BattleLP" in its current mixer; otherwise it moves back to the default
                    // group name. In both cases the first match is used.
                    _libs[i].Source.outputAudioMixerGroup = _libs[i].Source.outputAudioMixerGroup.audioMixer.FindMatchingGroups(AudioHelpers.GetAudioGroupName("BattleLP")).FirstOrDefault();
                }
                else
                {
                    _libs[i].Source.outputAudioMixerGroup = _libs[i].Source.outputAudioMixerGroup.audioMixer.FindMatchingGroups(AudioHelpers.GetAudioGroupName()).FirstOrDefault();
                }
            }
        }

        public static AudioItem LoadAudioItem(AudioItem item, bool bindToUISource)
        {
            // Binds the item's library to the UI source only when an instance exists; because a
            // library keeps its first source, this has no effect after Init.
            if (bindToUISource && item.HasValue && Ref != null)
                item.Library.Init(Ref.UIAudioSource);
            return item;
        }

        /// <summary>
        /// Вызов после загрузки библиотек, на которые подписан AudioManager
        /// </summary>
        public void Init()
        {
            foreach (LibrarySourcePair libSourcePair in _libs)
            {
                // Each library ignores this call if it already has a main source.
                libSourcePair.Library.Init(libSourcePair.Source);
            }
        }

        [System.Serializable]
        private struct LibrarySourcePair
        {
            public AudioLibrary Library;
            public AudioSource Source;
        }
    }
}
