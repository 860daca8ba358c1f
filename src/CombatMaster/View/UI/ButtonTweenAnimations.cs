/*
 * Declares a MonoBehaviour component type with no members of its own.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class ButtonTweenAnimations : MonoBehaviour
    {
    }
}
