using CombatMaster.View.UI.Windows;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The battle scene's window manager: the player's HUD is its desktop, and its windows (the battle menu, the
    /// summaries) open from the windows registry
    /// </summary>
    public class PlayerUIManager : UIManager
    {
        [SerializeField] private UIWindows _windows;

        public UIWindows Windows() => _windows;

        /// <summary>Shows the battle's UI once its scene is loaded.</summary>
        public void Show(object data) => gameObject.SetActive(true);
    }
}
