/*
 * Maps audio channel numbers to mixer group names under Master.
 */
using System.Collections.Generic;

namespace Telnovik.Audio
{
    public static class AudioHelpers
    {
        public const string MasterGroup = "Master";

        /// <summary>
        /// Only channels 0, 1, 30 and 31 have a mapping.
        /// </summary>
        private static readonly Dictionary<int, string> _channelGroups = new()
        {
            [0] = "UI", [1] = "Battle", [30] = "LobbyMusic", [31] = "BattleMusic"
        };

        public static string GetChannelGroup(int channel) => _channelGroups.TryGetValue(channel, out var group) ? group : null;

        /// <summary>
        /// The channel is the key divided by 1000: 1042 gives "Master/Battle", 30005 gives
        /// "Master/LobbyMusic", and a channel with no mapping gives just "Master".
        /// </summary>
        public static string GetAudioGroupNameByKey(int clipKey) => GetAudioGroupName(GetChannelGroup(clipKey / 1000));

        public static string GetAudioGroupName(string group = null) => group == null ? MasterGroup : MasterGroup + "/" + group;
    }
}
