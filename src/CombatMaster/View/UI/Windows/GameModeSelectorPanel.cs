/*
 * A MonoBehaviour that defines no members of its own.
 */
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class GameModeSelectorPanel : MonoBehaviour
    {
    }
}
