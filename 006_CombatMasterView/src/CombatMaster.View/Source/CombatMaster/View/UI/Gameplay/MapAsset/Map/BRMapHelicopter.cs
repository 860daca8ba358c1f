using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
	public class BRMapHelicopter : MonoBehaviour
	{
		private void Update()
		{
		}

		[SerializeField]
		private RectTransform _helix;

		[SerializeField]
		private float _rotationSpeed;
	}
}
