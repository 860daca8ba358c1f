/*
 * Keeps EventSystem focus valid after this component is disabled. Awake caches the sibling
 * Selectable a frame later and sends it OnSelect; OnDisable waits a frame, then SelectValidObject
 * tries candidates in order, stopping at the first hit.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CombatMaster.View.Binders
{
	public class SafeSelectOnDisable : MonoBehaviour
	{
		private void OnDisable()
		{
			this.RefreshSelectedObject().Forget();
		}

		private void Awake()
		{
			this.WaitFrame().Forget();
		}

		private async UniTaskVoid WaitFrame()
		{
			await UniTask.NextFrame();
			if (this._selectable == null)
			{
				this._selectable = this.GetComponent<Selectable>();
			}
			// Calling OnSelect directly changes the Selectable's visual state without making it
			// the EventSystem's selected object.
			this._selectable.OnSelect(new BaseEventData(EventSystem.current));
		}

		private async UniTaskVoid RefreshSelectedObject()
		{
			await UniTask.NextFrame();
			this.SelectValidObject();
		}

		private void SelectValidObject()
		{
			Assert.IsNotNull(this._selectable);
			EventSystem eventSystem = EventSystem.current;
			if (eventSystem == null)
			{
				return;
			}
			// A selection that is still active in the hierarchy is kept.
			if (eventSystem.currentSelectedGameObject != null && eventSystem.currentSelectedGameObject.activeInHierarchy)
			{
				return;
			}
			GameObject selectedObject = this._selectable != null ? this._selectable.gameObject : null;
			if (selectedObject != null && selectedObject.activeInHierarchy)
			{
				eventSystem.SetSelectedGameObject(selectedObject);
				return;
			}
			// To reach this point, the current selection must be null or inactive, so this can
			// only find a Selectable on an inactive object.
			Selectable selectable = eventSystem.currentSelectedGameObject != null
				? eventSystem.currentSelectedGameObject.GetComponents<Selectable>().FirstOrDefault<Selectable>()
				: null;
			if (selectable != null)
			{
				eventSystem.SetSelectedGameObject(selectable.gameObject);
				return;
			}
			// As a last resort, this takes the first active Selectable on or under the
			// EventSystem's own transform, in hierarchy order.
			Transform transform = eventSystem.transform;
			Selectable firstSelectable = transform.GetComponentsInChildren<Selectable>().FirstOrDefault<Selectable>();
			if (firstSelectable != null)
			{
				eventSystem.SetSelectedGameObject(firstSelectable.gameObject);
				return;
			}
			// If no candidate is found, nothing is left selected.
			eventSystem.SetSelectedGameObject(null);
		}

		[SerializeField]
		private SafeSelectOnDisable.MoveDirection _direction;

		private Selectable _selectable;

		private enum MoveDirection
		{
			Up,
			Down,
			Left,
			Right
		}
	}
}
