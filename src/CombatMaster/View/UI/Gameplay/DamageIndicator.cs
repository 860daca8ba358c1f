/*
 * Rotates the indicator toward a damage source relative to the player's facing.
 */
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class DamageIndicator : MonoBehaviour
    {
        public void Show(Transform player, Vector3 source)
        {
            var local = player.InverseTransformPoint(source);
            // Atan2 of local x over z gives the angle from the player's forward; a source straight
            // to the right gives 90 degrees and a rotation of -90 about z.
            transform.localRotation = Quaternion.Euler(0f, 0f, -Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg);
            gameObject.SetActive(true);
        }
    }
}
