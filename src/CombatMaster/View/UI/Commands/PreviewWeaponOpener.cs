/*
 * Opens the lobby's item preview window on a weapon chosen through the static Target, shared by
 * every instance.
 */
using System;
using CombatMaster.GDI;
using CombatMaster.View.UI.Windows;

namespace CombatMaster.View.UI.Commands
{
    [Serializable]
    public class PreviewWeaponOpener : ItemPreviewWindow.Opener
    {
        /// <summary>
        /// Searches the scene for LobbyUIManager on each access and returns the preview window's
        /// opener.
        /// </summary>
        public static PreviewWeaponOpener Default => UnityEngine.Object.FindObjectOfType<LobbyUIManager>().Windows().ItemPreviewWindow;

        public static EntityType Target { get; set; }

        public void Open() => OpenWithWeapon(Target);
    }
}
