/*
 * Declares a MonoBehaviour component type with no members of its own.
 */
using UnityEngine;

namespace CombatMaster.View
{
    public class EntityView : MonoBehaviour
    {
    }
}
