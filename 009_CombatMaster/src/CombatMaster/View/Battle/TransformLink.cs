using UnityEngine;

namespace CombatMaster.View.Battle
{
    /// <summary>
    /// Points at a transform of a weapon part
    /// </summary>
    public class TransformLink : MonoBehaviour
    {
        [SerializeField] private Transform _origin;

        public Transform Origin => _origin;
    }
}
