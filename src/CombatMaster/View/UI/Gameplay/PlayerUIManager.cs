/*
 * Exposes serialized windows; Show ignores its data and only activates the manager's GameObject.
 */
using CombatMaster.View.UI.Windows;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class PlayerUIManager : UIManager
    {
        [SerializeField] private UIWindows _windows;

        public UIWindows Windows() => _windows;

        public void Show(object data) => gameObject.SetActive(true);
    }
}
