/*
 * Declares a UI Image subclass that adds nothing to Image.
 */
using UnityEngine.UI;

namespace CombatMaster.View.UI
{
    public class WeaponIconImage : Image
    {
    }
}
