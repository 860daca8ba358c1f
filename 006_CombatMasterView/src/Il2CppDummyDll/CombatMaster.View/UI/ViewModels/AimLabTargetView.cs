using CombatMaster.Battle.Gameplay;
using Telnovik.Audio;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
	public class AimLabTargetView : MonoBehaviour
	{
		[SerializeField]
		private ParticlesController _destroyedView;

		[SerializeField]
		private GameObject _aliveView;

		[SerializeField]
		private AudioItem _audioItem;

		[SerializeField]
		private AudioSource _audioSource;

		[HideInInspector]
		public bool IsAlive;

		private BoxCollider _boxCollider;

		private void Awake()
		{
			_boxCollider = GetComponent<BoxCollider>();
			IsAlive = true;
		}

		/// <summary>While alive, the target shows and can be hit.</summary>
		private void Update()
		{
			_aliveView.SetActive(IsAlive);
			if (_boxCollider != null)
				_boxCollider.enabled = IsAlive;
		}

		/// <summary>The target is destroyed: its particles and its sound play.</summary>
		public void PlayDeathEffect()
		{
			IsAlive = false;
			_destroyedView.Play();
			if (_audioItem)
				_audioItem.PlayOneShot(_audioSource);
		}
	}
}
