// Stand-in for UnityEngine.PlayerPrefs (Unity's engine, not rebuilt): the player's preferences, kept in memory for
// the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Ints = new();

        public static int GetInt(string key, int defaultValue = 0) => Ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Ints[key] = value;
    }
}
