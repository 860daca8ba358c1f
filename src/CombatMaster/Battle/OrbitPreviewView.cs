/*
 * Component holding preview tuning values set in the inspector; the Range attributes bound only
 * the inspector sliders, not values assigned from code.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public class OrbitPreviewView : MonoBehaviour
    {
        public Vector3 CustomPreviewRotate;
        [Range(-0.3f, 0.3f)]
        public float VerticalOffset;
        [Range(-0.2f, 1f)]
        public float ScaleOffset;
    }
}
