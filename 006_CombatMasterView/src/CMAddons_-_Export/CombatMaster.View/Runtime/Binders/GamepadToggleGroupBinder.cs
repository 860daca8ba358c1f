using UnityEngine;
using UnityEngine.UI;


namespace CombatMaster.View.Binders
{
    public class GamepadToggleGroupBinder : MonoBehaviour
    {
        [SerializeField] private ToggleGroup _toggleGroup;

    }

}
