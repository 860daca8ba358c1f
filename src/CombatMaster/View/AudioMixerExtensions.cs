/*
 * Mutes or unmutes a mixer group by setting its exposed group name plus Volume parameter to -80 dB
 * or 0 dB.
 */
using UnityEngine.Audio;

namespace CombatMaster.View
{
    public static class AudioMixerExtensions
    {
        private const float MutedDecibels = -80f;

        public static void SetMute(this AudioMixer mixer, string group, bool mute) =>
            mixer.SetFloat(group + "Volume", mute ? MutedDecibels : 0f);

        /// <summary>
        /// Reports muted only if the parameter exists and is at or below -80 dB; a missing
        /// parameter reads as unmuted.
        /// </summary>
        public static bool GetMute(this AudioMixer mixer, string group) =>
            mixer.GetFloat(group + "Volume", out var decibels) && decibels <= MutedDecibels;
    }
}
