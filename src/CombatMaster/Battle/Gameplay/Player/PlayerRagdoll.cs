/*
 * Drives a player's physics ragdoll. While the ragdoll root is inactive, incoming hits are only
 * queued. Activate turns the root on, snaps ragdoll joints to the animated skeleton and hands the
 * rigidbodies to physics. It then replays the queued hits and, after a delay, raises OnBodyDrop
 * with the surface under the spine, its position and its speed. Hits that arrive while the ragdoll
 * is active push the head, the spine, the limbs or every body, depending on weapon and hitbox.
 * Initialize must run before anything else, since it creates the hit and rigidbody lists the other
 * paths use.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Cysharp.Threading.Tasks;
using Photon.Bolt.LagCompensation;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
	public class PlayerRagdoll : MonoBehaviour
	{
		/// <summary>
		/// Any hit on an inactive ragdoll is only recorded, whatever its kind. On an active ragdoll
		/// an explosive weapon outranks the hitbox, so an explosive headshot still pushes every
		/// body.
		/// </summary>
		public void ApplyHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			if (!_root.activeSelf)
				AddHit(entityType, hitboxType, direction);
			else if (WeaponOf(entityType)?.IsExplosive == true)
				ApplyExplosionHit(entityType, hitboxType, direction);
			else if (hitboxType == BoltHitboxType.Head)
				ApplyHeadHit(entityType, hitboxType, direction);
			else if (hitboxType == BoltHitboxType.Body)
				ApplySpineHit(entityType, hitboxType, direction);
			else
				ApplyLimbHit(entityType, hitboxType, direction);
		}

		/// <summary>
		/// Yields null when GameBins.Entities is null or has no WeaponInfo for the type.
		/// </summary>
		private static WeaponInfo WeaponOf(EntityType entityType) => GameBins.Entities?.Get<WeaponInfo>(entityType);

		/// <summary>
		/// The magnitude is the weapon's RigidbodyPower, or zero without weapon info. For example,
		/// direction (0,0,3) with power 200 gives (0,0,200).
		/// </summary>
		private static Vector3 Force(EntityType entityType, Vector3 direction) => direction.normalized * (WeaponOf(entityType)?.RigidbodyPower ?? 0f);

		private void CollectRigidbodies()
		{
			// Passing true also finds rigidbodies under inactive objects, so collection works
			// before the root is shown.
			_rigidbodies = new List<Rigidbody>(_root.GetComponentsInChildren<Rigidbody>(true));
		}

		public void SyncPoseFrom(PlayerRagdoll other)
		{
		}

		private void EnablePhysics()
		{
			foreach (var body in _rigidbodies)
				body.isKinematic = false;
		}

		private void DisablePhysics()
		{
			foreach (var body in _rigidbodies)
			{
				body.isKinematic = true;
				// Clearing velocity stops leftover motion from carrying into the next activation.
				body.velocity = Vector3.zero;
			}
		}

		private void ResetPose()
		{
		}

		private void StorePose()
		{
		}

		private void ClearHits()
		{
			_hits.Clear();
			_hitCount = 0;
		}

		private UniTask WaitForSettleAsync()
		{
			return default(UniTask);
		}

		private UniTask WaitForDropAsync()
		{
			return UniTask.Delay(TimeSpan.FromSeconds(0.5f), cancellationToken: this.GetCancellationTokenOnDestroy());
		}

		public void Activate()
		{
			// The joints are copied before physics is enabled, so the ragdoll starts from the
			// animated pose. Stored hits are applied after, when the bodies are no longer
			// kinematic.
			_root.SetActive(true);
			CopyJoints();
			EnablePhysics();
			ApplyStoredHits();
			// Runs fire-and-forget; destroying the component cancels the delay.
			DelayedDropAsync().Forget();
		}

		private void ApplyStoredHits()
		{
			// The root is active here, so ApplyHit turns each record into force instead of queuing
			// it again.
			foreach (var hit in _hits)
				ApplyHit(hit.Weapon, hit.HitboxType, hit.Direction);
			ClearHits();
		}

		private void SetKinematic()
		{
		}

		private void SetCollidersEnabled()
		{
		}

		public void ApplyHeadHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			_headRigidbody.AddForce(Force(entityType, direction));
		}

		public void ApplySpineHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			_spineRigidbody.AddForce(Force(entityType, direction));
		}

		public void ApplyLimbHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			// Limbs are all collected bodies except head and spine. The force is split evenly:
			// power 200 over 8 limbs gives 25 each.
			var limbs = _rigidbodies.FindAll(body => body != _headRigidbody && body != _spineRigidbody);
			foreach (var limb in limbs)
				limb.AddForce(Force(entityType, direction) / limbs.Count);
		}

		private void RestoreInitialPose()
		{
		}

		private void CopyJoints()
		{
			foreach (var pair in _transformPairs)
				pair.RagdollJoint.SetPositionAndRotation(pair.Joint.position, pair.Joint.rotation);
		}

		public void Initialize()
		{
			_playerRoot = GetComponentInParent<PlayerRoot>();
			// Keeps an existing list if Initialize is called again.
			_hits ??= new List<HitRecord>();
			CollectRigidbodies();
			Deactivate();
		}

		private void OnDisable()
		{
		}

		private async UniTask DelayedDropAsync()
		{
			await WaitForDropAsync();
			RaiseBodyDrop();
		}

		public void CopyFrom(PlayerRagdoll other)
		{
		}

		private void RaiseBodyDrop()
		{
			var position = _spineRigidbody.transform.position;
			// The surface falls back to Ground when the ray hits nothing or the collider has no
			// HittableSurface.
			var hittable = Physics.Raycast(new Ray(position, Vector3.down), out var hit) ? hit.collider.GetComponent<HittableSurface>() : null;
			var surface = hittable != null ? hittable.Type : HittableSurface.SurfaceType.Ground;
			OnBodyDrop.Raise((surface, position, _spineRigidbody.velocity.magnitude));
		}

		private void UpdateJoints()
		{
		}

		public void ApplyExplosionHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			// Each body receives the full force rather than a share.
			foreach (var body in _rigidbodies)
				body.AddForce(Force(entityType, direction));
		}

		private void SnapToRoot()
		{
		}

		private void ReleaseRagdoll()
		{
		}

		private UniTask FadeOutAsync()
		{
			return default(UniTask);
		}

		public void Deactivate()
		{
			DisablePhysics();
			_root.SetActive(false);
			// Hits queued before deactivation are discarded.
			ClearHits();
		}

		private void ResetHits()
		{
		}

		private void DetachRoot()
		{
		}

		public void AddHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
			_hits.Add(new HitRecord { Time = UnityEngine.Time.time, HitboxType = hitboxType, Direction = direction, Weapon = entityType });
			_hitCount++;
		}

		[SerializeField]
		private GameObject _root;

		[SerializeField]
		private Rigidbody _headRigidbody;

		[SerializeField]
		private Rigidbody _spineRigidbody;

		[SerializeField]
		private List<TransformPair> _transformPairs;


		private PlayerRoot _playerRoot;
		private readonly List<Vector3> _initialPositions;
		private readonly List<Quaternion> _initialRotations;
		private int _hitCount;
		private List<PlayerRagdoll.HitRecord> _hits;
		private List<Rigidbody> _rigidbodies;

		public readonly Signal<(HittableSurface.SurfaceType, Vector3, float)> OnBodyDrop = new();


		[Serializable]
		private struct TransformPair
		{
			public Transform Joint;
			public Transform RagdollJoint;
		}

		private struct HitRecord
		{
			public float Time;
			public BoltHitboxType HitboxType;
			public Vector3 Direction;

			public EntityType Weapon;
		}
	}
}
