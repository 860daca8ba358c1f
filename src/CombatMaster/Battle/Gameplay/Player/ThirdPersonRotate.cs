/*
 * Turns the player each frame toward the root-motion movement direction, or, when still in free or
 * hard lock mode, toward the lock root's horizontal forward, at most rotationSpeedMax degrees per
 * second. Awake must fetch PlayerRoot first. A movement-supplied lock rotation, when set,
 * overrides both.
 */
using System;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
	public class ThirdPersonRotate : MonoBehaviour
	{
		private void Update()
		{
			if (this.player.PlayerState == PlayerStateType.GrappleSwinging)
			{
				return;
			}
			if (this.player.PlayerState == PlayerStateType.Invalid)
			{
				return;
			}
			if (!this.player.Movement.Freeze && !this.player.IsGrappling)
			{
				// The 0.01 threshold skips LookRotation on a near-zero velocity, which has no
				// direction.
				if (this.player.Movement.RootMotionDirVel.magnitude > 0.01f)
				{
					Quaternion targetRotation = Quaternion.LookRotation(this.player.Movement.RootMotionDirVel, this.player.transform.up);
					// Steps from the player's current rotation by at most rotationSpeedMax *
					// deltaTime degrees; 360 at 60 fps gives 6 degrees a frame.
					this.cameraSpacePlayerPos.rotation = Quaternion.RotateTowards(this.player.transform.rotation, targetRotation, this.rotationSpeedMax * Time.deltaTime);
				}
				else if (!this.player.Movement.Freeze && 
					this.player.PlayerState != PlayerStateType.Dashing && 
					this.player.PlayerState != PlayerStateType.GrappleSliding)
				{
					if (this.player.lockParams.CurrentMode == PlayerLockParams.Mode.FreeLock ||
						this.player.lockParams.CurrentMode == PlayerLockParams.Mode.HardLock)
					{
						Vector3 forward = this.player.LockRoot.forward;
						// Zeroing y keeps only the horizontal heading, so the player doesn't pitch
						// toward the lock target.
						forward.y = 0f;
						forward.Normalize();
						this.cameraSpacePlayerPos.rotation = Quaternion.RotateTowards(this.player.transform.rotation, 
							Quaternion.LookRotation(forward, this.player.LockRoot.up), this.rotationSpeedMax * Time.deltaTime);
					}
				}
			}
			// Runs after the turning above and skips the freeze and grapple checks, so a set lock
			// rotation wins this frame.
			if (this.player.Movement.LockRotation != null)
			{
				this.player.body.rotation = this.player.Movement.LockRotation.Value;

				this.cameraSpacePlayerPos.rotation = this.player.Movement.LockRotation.Value;
			}
		}

		private void Awake()
		{
			this.player = base.GetComponent<PlayerRoot>();
			this.motor = this.player.Motor;
		}

		[SerializeField]
		private PlayerRoot player;

		[SerializeField]
		private float rotationSpeedMax;

		[SerializeField]
		private Transform cameraSpacePlayerPos;

		[SerializeField]
		private Transform motor;
	}
}
