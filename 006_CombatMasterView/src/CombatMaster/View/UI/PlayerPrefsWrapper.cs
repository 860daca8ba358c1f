using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>The player's preferences, as the lobby reads them.</summary>
    public static class PlayerPrefsWrapper
    {
        public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
    }
}
