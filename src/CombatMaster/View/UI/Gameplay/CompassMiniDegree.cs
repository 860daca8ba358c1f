/*
 * Exposes a serialized label and line plus this object's own transform as a RectTransform, whose
 * cast throws if it is not one.
 */
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class CompassMiniDegree : MonoBehaviour
    {
        [SerializeField] private TMP_Text _label;
        [SerializeField] private RectTransform _line;

        public TMP_Text Label => _label;
        public RectTransform RectTransform => (RectTransform)transform;
        public RectTransform Line => _line;
    }
}
