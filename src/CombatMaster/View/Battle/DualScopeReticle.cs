/*
 * MonoBehaviour component that declares no fields or methods.
 */
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public class DualScopeReticle : MonoBehaviour
    {
    }
}
