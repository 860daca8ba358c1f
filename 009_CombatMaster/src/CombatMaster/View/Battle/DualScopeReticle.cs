using UnityEngine;

namespace CombatMaster.View.Battle
{
    /// <summary>
    /// The second reticle of a scope with two
    /// </summary>
    public class DualScopeReticle : MonoBehaviour
    {
    }
}
