/*
 * Spins the transform continuously, also in the editor, at a per-axis speed.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace CombatMaster.Utils
{
    [ExecuteInEditMode]
    public class TransformRotator : MonoBehaviour
    {
        [SerializeField]
        private Vector3 _rotationSpeed;

        private void Update()
        {
            // Scaling by deltaTime gives degrees per second.
            transform.localEulerAngles += _rotationSpeed * Time.deltaTime;
        }
    }
}
