using UnityEngine;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The helicopters that carry players over a battle royale map
    /// </summary>
    public class BrHelicopters : MonoBehaviour
    {
    }
}
