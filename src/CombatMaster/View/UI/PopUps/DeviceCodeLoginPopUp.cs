/*
 * Declares an empty Unity component that adds no fields or behaviour.
 */
using UnityEngine;

namespace CombatMaster.View.UI.PopUps
{
    public class DeviceCodeLoginPopUp : MonoBehaviour
    {
    }
}
