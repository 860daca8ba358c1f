/*
 * Mixer helpers that send an AudioSource to a named group or set a channel's volume parameter in
 * decibels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

namespace Telnovik.Audio
{
    public static class AudioExtensions
    {
        public static void ChangeGroup(this AudioSource source, AudioMixer mixer, string groupName)
        {
            // Keeps the current group when no group matches.
            source.outputAudioMixerGroup = mixer.FindMatchingGroups(groupName).FirstOrDefault() ?? source.outputAudioMixerGroup;
        }

        public static void SetChannelVolume(this AudioMixer mixer, int channel, float value)
        {
            // A value of 1 gives 0 dB and 0.5 about -6 dB; 0.0001 and below give -80 dB.
            var decibels = value > 0.0001f ? 20f * Mathf.Log10(value) : -80f;
            // Channel 1 sets "BattleVolume", and a channel with no mapping gives "Volume".
            mixer.SetFloat(AudioHelpers.GetChannelGroup(channel) + "Volume", decibels);
        }
    }
}
