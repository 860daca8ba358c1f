/*
 * Lets the d-pad cycle which toggle of the assigned ToggleGroup is on, polling each frame while UI
 * focus sits inside that group.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;


namespace CombatMaster.View.Binders
{
    public class GamepadToggleGroupBinder : MonoBehaviour
    {
        [SerializeField] private ToggleGroup _toggleGroup;

        // While one of its toggles is selected, the pad's left and right turn on the previous or next toggle.
        private void Update()
        {
            var pad = Gamepad.current;
            var selected = EventSystem.current?.currentSelectedGameObject;
            if (pad == null || selected == null || !selected.transform.IsChildOf(_toggleGroup.transform))
                return;
            var step = pad.dpad.right.wasPressedThisFrame ? 1 : pad.dpad.left.wasPressedThisFrame ? -1 : 0;
            var toggles = _toggleGroup.GetComponentsInChildren<Toggle>().Where(t => t.group == _toggleGroup && t.IsInteractable()).ToList();
            if (step == 0 || toggles.Count == 0)
                return;
            // Adding Count keeps the sum non-negative, so left from index 0 wraps: with 3 toggles,
            // (0 - 1 + 3) % 3 = 2; if none is on, FindIndex gives -1 and right picks index 0.
            toggles[(toggles.FindIndex(t => t.isOn) + step + toggles.Count) % toggles.Count].isOn = true;
        }

    }

}
