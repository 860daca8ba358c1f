/*
 * Plays one clip from an AudioLibrary, chosen by its key, at a stored volume, and controls the
 * source that plays it. The struct keeps no source of its own. The _source property reads and
 * writes the library's per-key table, so every copy with the same library and key sees the same
 * source. Play and both PlayLooped overloads register the source they start there; the one-shot
 * and PlaySimple calls do not. Pause, Stop, SetVolume and the fade act only on that registered
 * source.
 */
using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Telnovik.Audio
{
    /// <summary>
    /// Воспроизводит аудиофайл в заданных параметрах
    /// </summary>
    [System.Serializable]
    public struct AudioItem : ISerializationCallbackReceiver, IEquatable<AudioItem>
    {
        [SerializeField] private AudioLibrary _library;
        /// <summary>
        /// Key into the library's clip table, not an array index; a negative value makes HasValue
        /// false.
        /// </summary>
        [SerializeField] private int _clip;
        [SerializeField] private float _volume;
        // Источник хранит библиотека: копии структуры делят его
        private AudioSource _source { get => _library != null ? _library.GetPlayingSource(_clip) : null; set => _library?.SetPlayingSource(_clip, value); }

        public bool HasValue => _clip >= 0 && _library != null;

        public float Length => _library[_clip].length;

        public float Volume => _volume;

        public bool IsPlaying => _source != null && _source.isPlaying;

        public void PlaySimple() => _library.PlaySimple(_clip, _volume);
        public void PlayOneShot() => _library.PlayOneShot(_clip, _volume);
        public void PlayLooped() => _source = _library.PlayLooped(_clip, _volume);

        public AudioClip AudioClip => _library[_clip];
        internal AudioLibrary Library => _library;
        public static implicit operator bool(AudioItem item) => item.HasValue;

        public void Play() => _source = _library.PlaySimple(_clip, _volume);
        public void PlayAudioWithReference() => Play();
        public void PlayOnce([Optional] MonoBehaviour caller) => PlayOneShot();
        public void PlayLooped(MonoBehaviour caller) => PlayLooped();
        public void Play(MonoBehaviour caller, Vector3 position) => Play(caller, position, out _);

        public void Play(MonoBehaviour caller, Vector3 position, out AudioSource source)
        {
            Play();
            // Null when the library has no main source yet, and in that case no position is set.
            source = _source;
            if (source != null)
                source.transform.position = position;
        }

        /// <summary>
        /// Waits on a local copy of the started source, so a later Play of the same key that
        /// replaces the tracked source does not change what is awaited. If no source could be
        /// started, the wait ends at once. On cancellation the source is stopped and the exception
        /// is rethrown.
        /// </summary>
        public async UniTask PlayAway(CancellationToken calledCT)
        {
            Play();
            var source = _source;
            try
            {
                await UniTask.WaitWhile(() => source != null && source.isPlaying, cancellationToken: calledCT);
            }
            catch (OperationCanceledException)
            {
                source?.Stop();
                throw;
            }
        }


        public void PlaySimple(AudioSource customSource, float volume = -1f)
        {
            // A negative volume, such as the default -1, falls back to the serialized volume.
            volume = volume < 0 ? _volume : volume;
            SetVolume(volume);
            _library.PlaySimple(_clip, volume, customSource);
        }

        public void PlayOneShot(AudioSource customSource, float volume = -1f)
        {
            volume = volume < 0 ? _volume : volume;
            SetVolume(volume);
            _library.PlayOneShot(_clip, volume, customSource);
        }

        public void PlayLooped(AudioSource customSource, float volume = -1f)
        {
            volume = volume < 0 ? _volume : volume;
            SetVolume(volume);
            _source = _library.PlayLooped(_clip, volume, customSource);
        }

        /// <summary>
        /// Changes only the tracked source's volume and does nothing when none is registered; a
        /// negative value falls back to the serialized volume.
        /// </summary>
        public void SetVolume(float volume)
        {
            volume = volume < 0 ? _volume : volume;
            if (_source != null)
            {
                _source.volume = volume;
            }
        }

        /// <summary>
        /// Reports the live volume of the tracked source, or the serialized one when nothing is
        /// tracked.
        /// </summary>
        public float GetVolume() => _source != null ? _source.volume : _volume;

        public void Pause([Optional] MonoBehaviour caller)
        {
            if (_source != null)
            {
                _source.Pause();
            }
        }

        public void UnPause([Optional] MonoBehaviour caller)
        {
            if (_source != null)
            {
                _source.UnPause();
            }
        }

        public void Stop([Optional] MonoBehaviour caller)
        {
            if (_source != null)
            {
                _source.Stop();
            }
        }

        /// <summary>
        /// Fades the tracked source to silence, then stops it and clears the library's entry for
        /// this key, so the pool can hand that source out again.
        /// </summary>
        public async UniTaskVoid StopWithFadeOut([Optional] MonoBehaviour caller)
        {
            if (_source != null)
            {
                await FadeOutSourceVolume(_source);
                _source.Stop();
                _source = null;
            }
        }

        private TweenerCore<float, float, FloatOptions> FadeOutSourceVolume(AudioSource source)
        {
            var actualVolume = source.volume;
            // The fade duration in seconds equals the starting volume: a source at 0.8 fades over
            // 0.8 seconds, and one already at 0 has no duration.
            return DOTween.To(() => source.volume, newVolume => source.volume = newVolume, 0, actualVolume);
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
        }

        public bool Equals(AudioItem other)
        {
            // Equality and the hash use only library and key, so items that differ just in volume
            // compare equal.
            return _library == other._library && _clip == other._clip;
        }

        public override bool Equals(object obj)
        {
            return obj is AudioItem other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(_library, _clip);
        }

        public static bool operator ==(AudioItem left, AudioItem right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(AudioItem left, AudioItem right)
        {
            return !left.Equals(right);
        }
    }
}
