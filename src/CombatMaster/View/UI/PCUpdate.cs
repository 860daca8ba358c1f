/*
 * Declares an empty Unity component with no fields or behaviour.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class PCUpdate : MonoBehaviour
    {
    }
}
