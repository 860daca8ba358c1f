/*
 * Component that exposes an inspector-assigned Transform, read-only, through Origin.
 */
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public class TransformLink : MonoBehaviour
    {
        [SerializeField] private Transform _origin;

        public Transform Origin => _origin;
    }
}
