/*
 * Makes a transform drift and sway around the local pose it had when it was enabled. OnEnable
 * captures that pose and picks the first random position and rotation targets. Each Update then
 * advances two separate timers: one eases the position from the previous target to a new one, and
 * the other eases the rotation toward a target. When a timer reaches its duration, a fresh target
 * is picked. Targets are always offsets from the captured pose, not from the current one, so the
 * drift does not build up over time. OnDisable puts the captured pose back.
 */
using Il2CppDummyDll;
using System;
using UnityEngine;

namespace CombatMaster.Battle
{
	[Token(Token = "0x200007A")]
	public class HelicopterWiggle : MonoBehaviour
	{
		[Token(Token = "0x6000704")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void OnDisable()
		{
			// Leaves the object at its enable-time pose while it is disabled; the next OnEnable
			// recaptures the pose from there.
			RestoreInitialPose();
		}

		[Token(Token = "0x6000705")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void ResetTransform()
		{
		}

		[Token(Token = "0x6000706")]
		[Address(RVA = "0x3672C20", Offset = "0x3672020", VA = "0x183672C20")]
		private void UpdatePosition()
		{
			// Progress is _positionTime / _positionDuration. With speed 2 the duration is 0.5 s,
			// so after 0.25 s the curve is sampled at 0.5, and its value sets the blend between
			// start and target.
			_positionTime += Time.deltaTime;
			transform.localPosition = Vector3.Lerp(_startPosition, _targetPosition, _positionCurve.Evaluate(_positionTime / _positionDuration));
			// Any time past the duration is dropped, because the next leg restarts its timer at
			// zero.
			if (_positionTime >= _positionDuration)
				PickNextPositionTarget();
		}

		[Token(Token = "0x6000707")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void RestoreLocalTransform()
		{
		}

		[Token(Token = "0x6000708")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void CaptureInitialTransform()
		{
			// The chained assignment sets start and target to the current position, so the first
			// picked leg begins exactly here.
			_initialPosition = _startPosition = _targetPosition = transform.localPosition;
			// Rotation needs no start field, because UpdateRotation blends from the live rotation.
			_initialRotation = _targetRotation = transform.localRotation;
		}

		[Token(Token = "0x6000709")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void ResetLocalPose()
		{
		}

		[Token(Token = "0x600070A")]
		[Address(RVA = "0x3673FE0", Offset = "0x36733E0", VA = "0x183673FE0")]
		private Vector3 GetPositionOffset()
		{
			return default(Vector3);
		}

		[Token(Token = "0x600070B")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void StoreInitialPose()
		{
		}

		[Token(Token = "0x600070C")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void InitializeWiggle()
		{
		}

		[Token(Token = "0x600070E")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void OnEnable()
		{
			// Capture must run first, because both picks read the initial pose and the previous
			// target.
			CaptureInitialTransform();
			PickNextPositionTarget();
			PickNextRotationTarget();
		}

		[Token(Token = "0x600070F")]
		[Address(RVA = "0x36742C0", Offset = "0x36736C0", VA = "0x1836742C0")]
		private void Update()
		{
			// Position and rotation keep their own timers and durations, so the two motions drift
			// out of step.
			UpdatePosition();
			UpdateRotation();
		}

		[Token(Token = "0x6000710")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void ClearWiggle()
		{
		}

		[Token(Token = "0x6000711")]
		[Address(RVA = "0x3673840", Offset = "0x3672C40", VA = "0x183673840")]
		private Quaternion GetRotationOffset()
		{
			return default(Quaternion);
		}

		[Token(Token = "0x6000712")]
		[Address(RVA = "0x3673A80", Offset = "0x3672E80", VA = "0x183673A80")]
		private Quaternion GetCurrentRotation()
		{
			return default(Quaternion);
		}

		[Token(Token = "0x6000713")]
		[Address(RVA = "0x3673960", Offset = "0x3672D60", VA = "0x183673960")]
		private Quaternion EvaluateRotation()
		{
			return default(Quaternion);
		}

		[Token(Token = "0x6000714")]
		[Address(RVA = "0x3672B00", Offset = "0x3671F00", VA = "0x183672B00")]
		private Quaternion PickRotationTarget()
		{
			return default(Quaternion);
		}

		[Token(Token = "0x6000715")]
		[Address(RVA = "0x3673550", Offset = "0x3672950", VA = "0x183673550")]
		private Vector3 EvaluatePosition()
		{
			return default(Vector3);
		}

		[Token(Token = "0x6000716")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void CacheStartPose()
		{
		}

		[Token(Token = "0x6000717")]
		[Address(RVA = "0x3672120", Offset = "0x3671520", VA = "0x183672120")]
		private void PickNextPositionTarget()
		{
			// The old target becomes the new start, so consecutive legs join without a jump.
			_startPosition = _targetPosition;
			// insideUnitSphere has length at most 1, so with a range of 0.5 the target lies no
			// more than 0.5 units from the initial position.
			_targetPosition = _initialPosition + UnityEngine.Random.insideUnitSphere * _positionRange;
			_positionTime = 0f;
			// Duration is the reciprocal of speed: speed 5 gives 0.2 s and speed 0.01 gives 100 s.
			// A speed of zero would make the duration infinite.
			_positionDuration = 1f / _positionSpeed;
		}

		[Token(Token = "0x6000718")]
		[Address(RVA = "0x3672000", Offset = "0x3671400", VA = "0x183672000")]
		private Quaternion GetRandomRotation()
		{
			return default(Quaternion);
		}

		[Token(Token = "0x6000719")]
		[Address(RVA = "0x3672610", Offset = "0x3671A10", VA = "0x183672610")]
		private void PickNextRotationTarget()
		{
			// Each Euler component lies within ±_rotationRange degrees, because the random
			// vector's length is at most 1 before scaling.
			_rotationTargetEuler = UnityEngine.Random.insideUnitSphere * _rotationRange;
			// Multiplying on the right applies the offset in the object's own axes, relative to
			// the initial rotation.
			_targetRotation = _initialRotation * Quaternion.Euler(_rotationTargetEuler);
			_rotationTime = 0f;
			_rotationDuration = 1f / _rotationSpeed;
		}

		[Token(Token = "0x600071A")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void SaveInitialPose()
		{
		}

		[Token(Token = "0x600071B")]
		[Address(RVA = "0x3671F00", Offset = "0x3671300", VA = "0x183671F00")]
		private void RememberInitialPose()
		{
		}

		[Token(Token = "0x600071C")]
		[Address(RVA = "0x3673BA0", Offset = "0x3672FA0", VA = "0x183673BA0")]
		private void UpdateRotation()
		{
			_rotationTime += Time.deltaTime;
			// The blend starts from the current rotation, not a fixed start, so the curve's effect
			// compounds from frame to frame. The rotation therefore nears the target sooner than
			// the curve alone would suggest.
			transform.localRotation = Quaternion.Slerp(transform.localRotation, _targetRotation, _rotationCurve.Evaluate(_rotationTime / _rotationDuration));
			if (_rotationTime >= _rotationDuration)
				PickNextRotationTarget();
		}

		[Token(Token = "0x600071D")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void RestoreInitialPose()
		{
			transform.localPosition = _initialPosition;
			transform.localRotation = _initialRotation;
		}

		[Token(Token = "0x600071E")]
		[Address(RVA = "0x3671E20", Offset = "0x3671220", VA = "0x183671E20")]
		private void ResetPose()
		{
		}

		[Token(Token = "0x600071F")]
		[Address(RVA = "0x3673060", Offset = "0x3672460", VA = "0x183673060")]
		private void ApplyWiggle()
		{
		}

		/// <summary>
		/// Radius, in local units, of the sphere that position targets are drawn from.
		/// </summary>
		[Token(Token = "0x4000261"), FieldOffset(Offset = "0x20")]
		[Range(0f, 2f)]
		[SerializeField]
		private float _positionRange;

		/// <summary>
		/// Maps normalized leg time to the blend factor between start and target position.
		/// </summary>
		[Token(Token = "0x4000263"), FieldOffset(Offset = "0x28")]
		[SerializeField]
		private AnimationCurve _positionCurve;

		/// <summary>
		/// Anchor for every position target and the value restored on disable.
		/// </summary>
		[Token(Token = "0x4000265"), FieldOffset(Offset = "0x38")]
		private Vector3 _initialPosition;

		[Token(Token = "0x4000267"), FieldOffset(Offset = "0x50")]
		private Vector3 _targetPosition;

		/// <summary>
		/// Degrees of the latest random rotation offset.
		/// </summary>
		[Token(Token = "0x4000269"), FieldOffset(Offset = "0x6C")]
		private Vector3 _rotationTargetEuler;

		[Token(Token = "0x400026B"), FieldOffset(Offset = "0x88")]
		private float _positionTime;

		[Token(Token = "0x400026D"), FieldOffset(Offset = "0x90")]
		private float _positionDuration;

		/// <summary>
		/// Position legs per second; the leg duration is its reciprocal.
		/// </summary>
		[Token(Token = "0x400025F"), FieldOffset(Offset = "0x18")]
		[Range(0.01f, 5f)]
		[SerializeField]
		private float _positionSpeed;

		[Token(Token = "0x4000260"), FieldOffset(Offset = "0x1C")]
		[Range(0.01f, 5f)]
		[SerializeField]
		private float _rotationSpeed;

		/// <summary>
		/// Maximum rotation offset in degrees.
		/// </summary>
		[Token(Token = "0x4000262"), FieldOffset(Offset = "0x24")]
		[Range(0f, 20f)]
		[SerializeField]
		private float _rotationRange;

		/// <summary>
		/// Maps normalized leg time to the per-frame slerp factor toward the target rotation.
		/// </summary>
		[Token(Token = "0x4000264"), FieldOffset(Offset = "0x30")]
		[SerializeField]
		private AnimationCurve _rotationCurve;

		[Token(Token = "0x4000266"), FieldOffset(Offset = "0x44")]
		private Vector3 _startPosition;

		/// <summary>
		/// Anchor for rotation targets and the value restored on disable.
		/// </summary>
		[Token(Token = "0x4000268"), FieldOffset(Offset = "0x5C")]
		private Quaternion _initialRotation;

		[Token(Token = "0x400026A"), FieldOffset(Offset = "0x78")]
		private Quaternion _targetRotation;

		[Token(Token = "0x400026C"), FieldOffset(Offset = "0x8C")]
		private float _rotationTime;

		[Token(Token = "0x400026E"), FieldOffset(Offset = "0x94")]
		private float _rotationDuration;
	}
}
