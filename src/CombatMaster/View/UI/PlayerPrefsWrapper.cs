/*
 * Reads an integer from Unity PlayerPrefs, giving the default when the key is absent.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public static class PlayerPrefsWrapper
    {
        public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
    }
}
