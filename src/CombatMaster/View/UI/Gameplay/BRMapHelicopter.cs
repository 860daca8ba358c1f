/*
 * Spins a UI rotor image around its Z axis every frame at a serialized rate.
 */
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
	public class BRMapHelicopter : MonoBehaviour
	{
		private void Update()
		{
			// Scaling by deltaTime makes _rotationSpeed degrees per second, so 360 gives one full
			// turn per second.
			_helix.localRotation *= Quaternion.Euler(0f, 0f, _rotationSpeed * Time.deltaTime);
		}

		[SerializeField]
		private RectTransform _helix;

		[SerializeField]
		private float _rotationSpeed;
	}
}
