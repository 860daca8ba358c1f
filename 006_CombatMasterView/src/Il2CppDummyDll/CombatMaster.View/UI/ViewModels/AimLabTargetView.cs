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
		}

		private void Update()
		{
		}

		public void PlayDeathEffect()
		{
		}
	}
}
