using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    /// <summary>
    /// The wristband on the player's first-person hands
    /// </summary>
    public class WristbandView : MonoBehaviour
    {
    }
}
