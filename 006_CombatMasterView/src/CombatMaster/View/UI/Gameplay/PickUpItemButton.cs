using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The touch HUD's button that picks up the weapon or item the player stands at
    /// </summary>
    public class PickUpItemButton : MonoBehaviour
    {
    }
}
