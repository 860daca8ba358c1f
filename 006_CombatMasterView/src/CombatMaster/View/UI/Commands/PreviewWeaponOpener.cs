using System;
using CombatMaster.GDI;
using CombatMaster.View.UI.Windows;

namespace CombatMaster.View.UI.Commands
{
    /// <summary>The lobby's opener of the item preview (its windows registry's) on the weapon last made the preview target.</summary>
    [Serializable]
    public class PreviewWeaponOpener : ItemPreviewWindow.Opener
    {
        public static PreviewWeaponOpener Default => UnityEngine.Object.FindObjectOfType<LobbyUIManager>().Windows().ItemPreviewWindow;

        public static EntityType Target { get; set; }

        public void Open() => OpenWithWeapon(Target);
    }
}
