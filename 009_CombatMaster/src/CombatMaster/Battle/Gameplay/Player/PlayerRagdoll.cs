using System;
using System.Collections.Generic;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using Photon.Bolt.LagCompensation;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
	public class PlayerRagdoll : MonoBehaviour
	{
		public void ApplyHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{

		}

		private void CollectRigidbodies()
		{
		}

		public void SyncPoseFrom(PlayerRagdoll other)
		{
		}

		private void EnablePhysics()
		{
		}

		private void DisablePhysics()
		{
		}

		private void ResetPose()
		{
		}

		private void StorePose()
		{
		}

		private void ClearHits()
		{
		}

		private UniTask WaitForSettleAsync()
		{
			return default(UniTask);
		}

		private UniTask WaitForDropAsync()
		{
			return default(UniTask);
		}

		public void Activate()
		{
		}

		private void ApplyStoredHits()
		{
		}

		private void SetKinematic()
		{
		}

		private void SetCollidersEnabled()
		{
		}

		public void ApplyHeadHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
		}

		public void ApplySpineHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
		}

		public void ApplyLimbHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
		}

		private void RestoreInitialPose()
		{
		}

		private void CopyJoints()
		{
		}

		public void Initialize()
		{
		}

		private void OnDisable()
		{
		}

		private UniTask DelayedDropAsync()
		{
			return default(UniTask);
		}

		public void CopyFrom(PlayerRagdoll other)
		{
		}

		private void RaiseBodyDrop()
		{
		}

		private void UpdateJoints()
		{
		}

		public void ApplyExplosionHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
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
		}

		private void ResetHits()
		{
		}

		private void DetachRoot()
		{
		}

		public void AddHit(EntityType entityType, BoltHitboxType hitboxType, Vector3 direction)
		{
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

		public readonly Signal<(HittableSurface.SurfaceKind, Vector3, float)> OnBodyDrop;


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
			public Vector3 Point;
		}
	}
}
