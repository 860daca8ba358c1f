/*
 * Member of a GoToggleGroup, registered in Awake under a fixed non-negative index. A click asks
 * the group to switch to it, and the group then calls SetState on every member.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Telnovik.UI
{
    public class GoToggle : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private GoToggleGroup _toggleGroup;
        [SerializeField] private int _toggleGroupIndex;
        public Toggle Toggle;
        private bool _state;

        public int ToggleGroupIndex => _toggleGroupIndex;

        public void OnPointerClick(PointerEventData eventData)
        {
            _toggleGroup.SwitchTo(this);
        }

        //not to touch pointer event
        internal void SetState(bool on)
        {
            if (on)
            {
                // This fires the Unity Toggle's listeners directly and does not change its isOn
                // value, so listeners must be the ones that update the visuals.
                Toggle.onValueChanged.Invoke(true);
            }
            else
            {
                Toggle.onValueChanged.Invoke(false);
            }

            _state = on;
        }

        private void Awake()
        {
            Assert.IsTrue(_toggleGroupIndex >= 0);
            // _toggleGroup must be assigned in the inspector; it is not looked up.
            _toggleGroup.AddToggle(this);
        }

        private void OnEnable()
        {
            // Falls back to a Toggle on the same object only on enable, which comes after Awake
            // has registered with the group.
            if (!Toggle)
            {
                Toggle = GetComponent<Toggle>();
            }
        }

        private void OnDisable()
        {
        }
    }
}
