using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// A mark of the compass: its direction's letters (N, NE…) and its tick line
    /// </summary>
    public class CompassMiniDegree : MonoBehaviour
    {
        [SerializeField] private TMP_Text _label;
        [SerializeField] private RectTransform _line;

        public TMP_Text Label => _label;
        public RectTransform RectTransform => (RectTransform)transform;
        public RectTransform Line => _line;
    }
}
