/*
 * Shows a popup that plays a video and then reveals its content. Show activates the object, starts
 * playback without waiting for it, and stores the given state through ShowState. UpdateObjects
 * shows the content only while the video is not playing and then raises the base class's change
 * notification. The content is revealed again when playback ends or when Skip or Close stops the
 * video.
 */
using Cysharp.Threading.Tasks;
using Telnovik.Audio;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Video;

namespace CombatMaster.View.UI.PopUps
{
	public class BattlePassPurchasedPopup : APropertyBindableBehaviour
	{
		[SerializeField]
		private GameObject _content;
		
		[SerializeField]
		private VideoPlayer _videoPlayer;
		
		private BattlePassPurchasedPopup.EState _currentState;

		private void SetCurrentState(BattlePassPurchasedPopup.EState value)
		{
		}

		private void UpdateObjects()
		{
			// Content and video are mutually exclusive: content is hidden whenever the player
			// reports it is playing.
			_content.SetActive(!_videoPlayer.isPlaying);
			OnPropertyChanged();
		}
		
		[Bindable]
		private BattlePassPurchasedPopup.EState CurrentState
		{
			get
			{
				return _currentState;
			}
			set
			{
				_currentState = value;
			}
		}

		/// <summary>
		/// Callers are not made to wait; UniTask checks isPlaying every frame, and any stop,
		/// whether natural, Skip or Close, ends the wait and runs OnVideoFinished.
		/// </summary>
		private async void PlayVideo()
		{
			_videoPlayer.Play();
			await UniTask.WaitWhile(() => _videoPlayer.isPlaying);
			OnVideoFinished();
		}

		private void StopVideo()
		{
			_videoPlayer.Stop();
		}

		public void Close()
		{
			StopVideo();
			Hide();
		}

		public void CloseSilently()
		{
		}

		private void OnVideoFinished()
		{
			UpdateObjects();
		}

		public void Skip()
		{
			// Stopping first makes isPlaying false, so UpdateObjects reveals the content
			// immediately.
			StopVideo();
			UpdateObjects();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void HideNoAnimation()
		{
		}

		private void OnHidden()
		{
		}

		public void Continue()
		{
		}

		public void ResetState()
		{
		}

		private void SetAnimationState(BattlePassPurchasedPopup.EState value)
		{
		}

		public void OnEnterComplete()
		{
		}

		public void OnComplete()
		{
		}

		private BattlePassPurchasedPopup.EState GetAnimationState()
		{
			return default(BattlePassPurchasedPopup.EState);
		}

		public void Show(BattlePassPurchasedPopup.EState state)
		{
			gameObject.SetActive(true);
			// PlayVideo returns at its first await, so ShowState runs right after playback starts.
			PlayVideo();
			ShowState(state);
		}

		private void SetPendingState(BattlePassPurchasedPopup.EState value)
		{
		}

		public void OnUnlockLevelsComplete()
		{
		}

		public void ShowState(BattlePassPurchasedPopup.EState state)
		{
			// The setter only stores the value; the notification comes from UpdateObjects.
			CurrentState = state;
			UpdateObjects();
		}

		public void Prepare()
		{
		}

		private BattlePassPurchasedPopup.EState GetPendingState()
		{
			return default(BattlePassPurchasedPopup.EState);
		}

		public void OnContentShown()
		{
		}

		private BattlePassPurchasedPopup.EState GetEnterState()
		{
			return default(BattlePassPurchasedPopup.EState);
		}

		private BattlePassPurchasedPopup.EState GetCompleteState()
		{
			return default(BattlePassPurchasedPopup.EState);
		}

		private void DisableContent()
		{
		}

		private BattlePassPurchasedPopup.EState GetUnlockLevelsState()
		{
			return default(BattlePassPurchasedPopup.EState);
		}

		public enum PurchasedType
		{
			SmallBattlePass = 0,
			MediumBattlePass = 1,
			TheBiggestBattlePass = 2
		}

		public enum EState
		{
			Enter = 0,
			Complete = 1,
			UnlockLevels = 2
		}
	}
}
