/*
 * Aim-practice target that dies on any hit. TakeDamage ignores its arguments and calls
 * PlayDeathEffect, which clears IsAlive and plays particles and an optional sound. Update then
 * mirrors IsAlive onto the alive visual and the collider each frame.
 */
using CombatMaster.Battle.Gameplay;
using Telnovik.Audio;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
	public class AimLabTargetView : MonoBehaviour, IRayDamage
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

		private void Update()
		{
			_aliveView.SetActive(IsAlive);
			// The BoxCollider is optional; without one, only the alive visual toggles.
			if (_boxCollider != null)
				_boxCollider.enabled = IsAlive;
		}

		/// <summary>
		/// True only if this object's collider is the nearest hit along the ray; anything in front
		/// makes it false.
		/// </summary>
		public bool IsRayHit(Ray ray) => Physics.Raycast(ray, out var hit) && hit.collider.gameObject == gameObject;

		public bool isDeath => !IsAlive;

		public int Health => IsAlive ? 1 : 0;

		public bool isDamageable => IsAlive;

		public bool IsCritical => false;

		public void TakeDamage(Photon.Bolt.BoltEntity attacker, WeaponData weapon, Photon.Bolt.LagCompensation.BoltHitboxType hitType, HitInfo hitInfo, DamageType damageType, ShotInfo shot, int damage) =>
			PlayDeathEffect();

		public void PlayDeathEffect()
		{
			IsAlive = false;
			_destroyedView.Play();
			if (_audioItem)
				_audioItem.PlayOneShot(_audioSource);
		}
	}
}
