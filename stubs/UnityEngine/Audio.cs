// Stand-in for UnityEngine's audio (Unity's engine, not rebuilt): sources play clips for their length in
// player-loop time and route to mixer groups; no sound is made. What plays is written to Engine.Log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        /// <summary>
        /// The stream argument is ignored in this stub; Unity uses it to decide whether sample data
        /// is streamed through the reader callback or held in memory.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new() { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        private bool _started;
        private float _startedAt = float.NegativeInfinity, _pausedAt = float.NaN, _oneShotsUntil = float.NegativeInfinity;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying =>
            float.IsNaN(_pausedAt) && (Time.time < _oneShotsUntil ||
                                       (_started && clip != null && Time.time >= _startedAt && (loop || Time.time - _startedAt < clip.length)));

        public void Play()
        {
            _started = true;
            _startedAt = Time.time;
            _pausedAt = float.NaN;
            Engine.Log($"[audio] {name} plays {clip?.name}{(loop ? " (looped)" : "")} -> {outputAudioMixerGroup?.name}");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null) return;
            _oneShotsUntil = Mathf.Max(_oneShotsUntil, Time.time + clip.length);
            Engine.Log($"[audio] {name} plays one shot {clip.name} -> {outputAudioMixerGroup?.name}");
        }

        public void Stop()
        {
            _started = false;
            _startedAt = float.NegativeInfinity;
            _oneShotsUntil = float.NegativeInfinity;
            _pausedAt = float.NaN;
        }

        public void Pause()
        {
            if (isPlaying) _pausedAt = Time.time;
        }

        public void UnPause()
        {
            if (float.IsNaN(_pausedAt)) return;
            var paused = Time.time - _pausedAt;
            _startedAt += paused;
            _oneShotsUntil += paused;
            _pausedAt = float.NaN;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly List<AudioMixerGroup> _groups = new();
        private readonly Dictionary<string, float> _parameters = new();

        /// <summary>
        /// Unity's AudioMixer has no public constructor, its mixers coming only from assets made in
        /// the editor; this stub builds one from group paths and exposed parameter names, each
        /// parameter starting at 0.
        /// </summary>
        public AudioMixer(string name, string[] groupPaths, params string[] exposedParameters)
        {
            this.name = name;
            foreach (var path in groupPaths) _groups.Add(new AudioMixerGroup(this, path));
            foreach (var parameter in exposedParameters) _parameters[parameter] = 0f;
        }

        public AudioMixerGroup[] FindMatchingGroups(string subPath) =>
            _groups.Where(g => ("/" + g.Path + "/").Contains("/" + subPath + "/")).OrderBy(g => g.Path.Length).ToArray();

        public bool SetFloat(string name, float value)
        {
            if (!_parameters.ContainsKey(name)) return false;
            _parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => _parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        internal readonly string Path;

        internal AudioMixerGroup(AudioMixer mixer, string path)
        {
            audioMixer = mixer;
            Path = path;
            name = path.Split('/').Last();
        }

        public AudioMixer audioMixer { get; }
    }
}
