/*
 * Holds a serialized list of named clips with integer keys and plays them through Unity audio
 * sources. After deserialization the keys are indexed into a lookup. Init must then supply a main
 * source, which acts as the parent and default mixer routing for a pool of child sources created
 * on demand. Each play routes the chosen source to the mixer group that AudioHelpers names for the
 * clip key. Looped and simple plays can be recorded in a per-key table that AudioItem reads back
 * as its current source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Audio;

namespace Telnovik.Audio
{
    /// <summary>
    /// Библиотека аудиофайлов
    /// </summary>
    public class AudioLibrary : ScriptableObject, ISerializationCallbackReceiver
    {
        [System.Serializable]
        public struct AudioClipInfo
        {
            [SerializeField] private string _name;
            [SerializeField] private int _key;
            [SerializeField] private AudioClip _clip;

            public string Name => _name;
            public int Key => _key;
            public AudioClip Clip => _clip;

            /// <summary>
            /// Only byte values can be assigned here, though the key is stored as int.
            /// </summary>
            public void SetKey(byte newKey)
            {
                _key = newKey;
            }
        }

        [SerializeField] private AudioClipInfo[] _clips;

        /// <summary>
        /// Maps a clip key to its position in _clips and is rebuilt after every deserialization.
        /// </summary>
        private readonly Dictionary<int, int> _keyToIndex = new();
        private AudioSource _mainSource;
        private readonly List<AudioSource> _poolSources = new();
        /// <summary>
        /// Records the last source started for each key. A source listed here is never handed out
        /// by the pool, even after it finishes, until its entry is replaced or cleared.
        /// </summary>
        private readonly Dictionary<int, AudioSource> _playingSources = new();
        /// <summary>
        /// Returns null for a key with no entry instead of throwing.
        /// </summary>
        public AudioClip this[int key] => _keyToIndex.TryGetValue(key, out var index) ? _clips[index].Clip : null;

        internal AudioSource GetPlayingSource(int clipKey) => _playingSources.TryGetValue(clipKey, out var source) ? source : null;
        internal void SetPlayingSource(int clipKey, AudioSource source) => _playingSources[clipKey] = source;

        /// <summary>
        /// Вызывать первым методом, вызывается в AudioManager
        /// </summary>
        public void Init([NotNull] AudioSource source)
        {
            // Only the first source supplied is kept; later calls, including the UI binding in
            // AudioManager, are ignored.
            if (_mainSource != null) return;
            _mainSource = source;
        }

        public void PlayOneShot(int clipKey, float volume)
        {
            // Reroutes the shared main source itself to the key's mixer group before playing, so
            // it stays on that group afterwards.
            _mainSource.outputAudioMixerGroup = _mainSource.outputAudioMixerGroup.audioMixer.FindMatchingGroups(AudioHelpers.GetAudioGroupNameByKey(clipKey))
                .FirstOrDefault();

            // The one-shot is placed at the main camera, or at the origin when no camera is tagged
            // main.
            _mainSource.transform.position = Camera.main != null ? Camera.main.transform.position : UnityEngine.Vector3.zero;
            _mainSource.PlayOneShot(this[clipKey], volume);
        }

        public void PlayOneShot(int clipKey, float volume, AudioSource source)
        {
            source.ChangeGroup(_mainSource.outputAudioMixerGroup.audioMixer, AudioHelpers.GetAudioGroupNameByKey(clipKey));
            source.transform.position = Camera.main != null ? Camera.main.transform.position : UnityEngine.Vector3.zero;
            source.PlayOneShot(this[clipKey], volume);
        }

        public AudioSource PlaySimple(int clipKey, float volume)
        {
            var findedSource = GetLibraryFreeSourceWithTransform();
            // No source is available before Init has been called.
            if (findedSource == null)
                return null;
            PlaySimple(clipKey, volume, findedSource);
            return findedSource;
        }

        public AudioSource PlaySimple(int clipKey, float volume, AudioSource playedSource)
        {
            var clip = this[clipKey];
            playedSource.ChangeGroup(_mainSource.outputAudioMixerGroup.audioMixer, AudioHelpers.GetAudioGroupNameByKey(clipKey));

            playedSource.loop = false;
            playedSource.clip = clip;
            playedSource.volume = volume;
            playedSource.Play();
            return playedSource;
        }

        public AudioSource PlayLooped(int clip, float volume)
        {
            var findedSource = GetLibraryFreeSourceWithTransform();
            if (findedSource == null)
                return null;

            return PlayLooped(clip, volume, findedSource);
        }

        public AudioSource PlayLooped(int clipKey, float volume, AudioSource playedSource)
        {
            var clip = this[clipKey];
            playedSource.ChangeGroup(_mainSource.outputAudioMixerGroup.audioMixer, AudioHelpers.GetAudioGroupNameByKey(clipKey));
            playedSource.loop = true;
            playedSource.clip = clip;
            playedSource.volume = volume;
            playedSource.Play();
            return playedSource;
        }

        private AudioSource GetLibraryFreeSourceWithTransform([Optional] AudioSource templateSource)
        {
            if (_mainSource == null)
                return default;

            foreach (var poolSource in _poolSources)
            {
                // A pooled source is reused only while it is idle and not recorded in the playing
                // table; destroyed ones are skipped.
                if (poolSource != null && !poolSource.isPlaying && !_playingSources.ContainsValue(poolSource))
                    return poolSource;
            }

            var template = templateSource != null ? templateSource : _mainSource;
            // Otherwise a new child object is created under the main source, copies the template's
            // mixer group, and is kept in the pool.
            var result = new GameObject(nameof(AudioSource)).AddComponent<AudioSource>();
            result.transform.SetParent(_mainSource.transform, false);
            result.outputAudioMixerGroup = template.outputAudioMixerGroup;
            result.playOnAwake = false;
            _poolSources.Add(result);
            return result;
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            _keyToIndex.Clear();
            if (_clips == null)
                return;

            for (var i = 0; i < _clips.Length; i++)
            {
                // With duplicate keys the later entry overwrites the earlier one, so its clip
                // wins.
                _keyToIndex[_clips[i].Key] = i;
            }
        }
    }
}
