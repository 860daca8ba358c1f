using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CombatMaster.View
{
	public class GamepadScroll : MonoBehaviour
	{
		[SerializeField]
		private bool _invert;

		[SerializeField]
		private float _sensitivity;

		private ScrollRect _scrollRect;

		private PointerEventData _pointerEventData;

		private void Update ()
		{
		}

		private void Awake ()
		{
			return;
		}
	}
}
