using UnityEngine.UI;

namespace CombatMaster.View.UI
{
    /// <summary>The image of a weapon's icon.</summary>
    public class WeaponIconImage : Image
    {
    }
}
