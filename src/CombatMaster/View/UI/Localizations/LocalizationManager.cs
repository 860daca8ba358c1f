/*
 * Records the chosen language, flags localization as ready and logs it; nothing here clears the
 * flag.
 */
using UnityEngine;

namespace CombatMaster.View.UI.Localizations
{
    public static class LocalizationManager
    {
        public static bool IsReady { get; private set; }

        public static string Language { get; private set; }

        public static void Init(string language)
        {
            Language = language;
            IsReady = true;
            Debug.Log($"[app] localization {language} ready");
        }
    }
}
