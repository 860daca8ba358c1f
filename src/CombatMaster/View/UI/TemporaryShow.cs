/*
 * Fades this object's CanvasGroup in after a delay and out on request, stepping once per frame
 * with unscaled time so a zero timeScale does not stall it. Both fades stop when the object is
 * destroyed.
 */
using Cysharp.Threading.Tasks;
using System.Threading;
using UnityEngine;

namespace CombatMaster.View.UI
{
	[RequireComponent(typeof(CanvasGroup))]
	public class TemporaryShow : MonoBehaviour
	{
		[HideInInspector]
		public bool IsShowing;

		[SerializeField]
		private float _speedAppearance;

		[SerializeField]
		private float _speedDisappearance;

		[SerializeField]
		private int _viewDelay;

		private CanvasGroup _canvasGroup;

		private void Awake()
		{
			_canvasGroup = GetComponent<CanvasGroup>();
			IsShowing = false;
		}

		public async UniTask Show()
		{
			var token = gameObject.GetCancellationTokenOnDestroy();
			await UniTask.Yield(token);
			// The int delay is counted down in seconds of real time, so 2 waits about two seconds.
			float delay = _viewDelay;
			while (!(delay <= 0f))
			{
				await UniTask.Yield(token);
				delay -= Time.unscaledDeltaTime;
			}
			IsShowing = true;
			await Fade(0f, 1f, _speedAppearance, true, token);
		}

		public UniTask Hide()
		{
			IsShowing = false;
			return Fade(1f, 0f, _speedDisappearance, false, gameObject.GetCancellationTokenOnDestroy());
		}

		private async UniTask Fade(float start, float end, float speed, bool interactable, CancellationToken token)
		{
			_canvasGroup.alpha = start;
			_canvasGroup.interactable = interactable;
			_canvasGroup.blocksRaycasts = interactable;
			// Zero or negative speed jumps straight to the end alpha, since the loop would never
			// finish.
			if (speed <= 0f)
			{
				_canvasGroup.alpha = end;
				return;
			}
			float progress = 0f;
			while (progress < 1f)
			{
				await UniTask.Yield(token);
				// Speed is the fraction per second, so 2 fades in about half a second.
				progress += speed * Time.unscaledDeltaTime;
				_canvasGroup.alpha = Mathf.Lerp(start, end, progress);
			}
		}
	}
}
