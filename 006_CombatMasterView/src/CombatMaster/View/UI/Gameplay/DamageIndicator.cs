using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The HUD's arrow pointing where the damage the local player took came from
    /// </summary>
    public class DamageIndicator : MonoBehaviour
    {
        /// <summary>Turns toward the source, seen from the player's position and facing, and shows.</summary>
        public void Show(Transform player, Vector3 source)
        {
            var local = player.InverseTransformPoint(source);
            transform.localRotation = Quaternion.Euler(0f, 0f, -Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg);
            gameObject.SetActive(true);
        }
    }
}
