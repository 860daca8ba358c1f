using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The HUD's panel showing the item the player just obtained
    /// </summary>
    public class ObtainedItemView : MonoBehaviour
    {
    }
}
