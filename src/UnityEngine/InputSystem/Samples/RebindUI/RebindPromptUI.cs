using TMPro;
using UnityEngine.Serialization;
using CombatMaster.View.UI;

// ReSharper disable InconsistentNaming
// ReSharper disable SuggestBaseTypeForParameter
// ReSharper disable CommentTypo

namespace UnityEngine.InputSystem.Samples.RebindUI
{
    /// <summary>
    /// Component that holds Inspector references for one rebind prompt: the input action, the
    /// prompt object and its text.
    /// </summary>
    public class RebindPromptUI : MonoBehaviour
    {
        [SerializeField]
        private InputActionReference _action;

        /// <summary>
        /// FormerlySerializedAs keeps the reference that scenes and prefabs saved under the old
        /// name "_keyboard". Removing it before those assets are saved again would leave the field
        /// empty.
        /// </summary>
        [FormerlySerializedAs("_keyboard")]
        [SerializeField]
        private GameObject _promptGo;

        [SerializeField]
        private TextMeshProUGUI _text;

        [SerializeField]
        private bool _tintColor;

        private InputAction _currentAction;
        private bool? _cachedState;
        /// <summary>
        /// Unity does not serialize this field because it is protected and has no SerializeField,
        /// so it cannot be set in the Inspector.
        /// </summary>
        protected ButtonTweenAnimations buttonTweenAnimation;

        private bool Check01() => false;
        private void Step01() { }
        private void Step02() { }
        private bool Check02() => false;
        private void Step03() { }
        private void Step04() { }
        private void Step05() { }
        private void Step06() { }
        private void Step07() { }
        private bool Check03() => false;
        private void Step08() { }
        private void Step09() { }
        private void Step10() { }
        private void Step11() { }
        private void Step12() { }
        private void Step13() { }
        private void Step14() { }
        private bool Check04() => false;
        private void Step15() { }
        private void Step16() { }
        private void Step17() { }
        private void Step18() { }
        private bool Check05() => false;
        private void Update() { }
        private void Step19() { }
        private void Step20() { }
        private void Step21() { }
        private void Step22() { }
        private bool Check06() => false;
        private void Step23() { }
        private void Step24() { }
        private void Awake() { }
        private bool Check07() => false;
        private void Step25() { }
        private void OnEnable() { }
        private void Step26() { }
        private void Step27() { }
        private void Step28() { }
        private void Step29() { }
        private void Step30() { }
        private bool Check08() => false;
        private bool Check09() => false;
    }
}
