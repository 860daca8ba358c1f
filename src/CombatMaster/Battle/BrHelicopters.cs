/*
 * Empty MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public class BrHelicopters : MonoBehaviour
    {
    }
}
