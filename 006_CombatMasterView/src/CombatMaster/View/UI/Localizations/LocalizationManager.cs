using UnityEngine;

namespace CombatMaster.View.UI.Localizations
{
    /// <summary>
    /// The language of the game's texts: ready once the app root chose it. No text table is shipped, so a text is its
    /// key (L.Get).
    /// </summary>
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
