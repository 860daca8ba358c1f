/*
 * Opens lobby popups by string name. Each call looks up the scene's LobbyUIManager and routes two
 * known names to a popup or a window. Any other name, or a missing lobby, only logs a warning.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public static class PopupSystem
    {
        public static void PushPopup(string popup, object data)
        {
            var lobby = Object.FindObjectOfType<LobbyUIManager>();
            if (lobby != null && popup == "emblem_preview")
                lobby.Popups().Item2DPreviewPopUp.gameObject.SetActive(true);
            else if (lobby != null && popup == "bundle_preview")
                lobby.Windows().BundlePreviewWindow.Open(data);
            else
                Debug.LogWarning($"[ui] no popup '{popup}' to show");
        }

        /// <summary>
        /// Does nothing when the scene has no lobby.
        /// </summary>
        public static void Clear() => Object.FindObjectOfType<LobbyUIManager>()?.Popups().HideImmediate();
    }
}
