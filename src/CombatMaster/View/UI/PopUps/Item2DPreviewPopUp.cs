/*
 * Declares an empty Unity component that adds no fields or behaviour.
 */
using UnityEngine;

namespace CombatMaster.View.UI.PopUps
{
    public class Item2DPreviewPopUp : MonoBehaviour
    {
    }
}
