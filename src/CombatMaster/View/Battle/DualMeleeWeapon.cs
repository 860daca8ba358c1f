/*
 * Drives both blades of a dual melee weapon. After base initialization, it initializes the
 * left-hand view with the same parameters. It then gives both views their configured local offsets
 * and rotations. The pose is reapplied in every LateUpdate, which Unity runs after animation
 * updates, so any per-frame change to these transforms is replaced.
 */
using CombatMaster.Battle;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	//【双剣用の武器のview】
	public class DualMeleeWeapon : MeleeWeapon
	{
        [SerializeField] protected Animator _leftAnimator;
        [SerializeField] protected OtherWeaponView _leftWeaponView;
        public new Animator Animator => _animator;
		
		/// <summary>
		/// Reports the left-hand view, not the right-hand _weaponView the base class holds.
		/// </summary>
		public override WeaponView WeaponView=>_leftWeaponView;
		
		[SerializeField] private Vector3 _customLocalPositionR;
		[SerializeField] private Vector3 _customLocalRotationR;
		[SerializeField] private Vector3 _customLocalPositionL;
		[SerializeField] private Vector3 _customLocalRotationL;
        

        /// <summary>
        /// Each offset is divided per axis by this object's local scale, so a scale of 2 and an
        /// offset of 0.1 give 0.05. Rotations are applied as set, with no scaling.
        /// </summary>
        private void SetCustomLocalPose(){
			//武器が持つ固有のキャプチャサイズを反映させる
			Vector3 customScale=new Vector3(
				1/transform.localScale.x,
				1/transform.localScale.y,
				1/transform.localScale.z);
			
			//最初に、左手を反映
			var leftTrans=_leftWeaponView.transform;
			
			
			leftTrans.localPosition=new Vector3(_customLocalPositionL.x*customScale.x,_customLocalPositionL.y*customScale.y,_customLocalPositionL.z*customScale.z);
			leftTrans.localRotation=Quaternion.Euler(_customLocalRotationL.x,_customLocalRotationL.y,_customLocalRotationL.z);

			
			//次に右手を反映
			var rightTrans=_weaponView.transform;
			
			
			rightTrans.localPosition=new Vector3(_customLocalPositionR.x*customScale.x,_customLocalPositionR.y*customScale.y,_customLocalPositionR.z*customScale.z);
			rightTrans.localRotation=Quaternion.Euler(_customLocalRotationR.x,_customLocalRotationR.y,_customLocalRotationR.z);
		}

		public override void Initialize(WeaponInitializeParameter parameter)
		{
			base.Initialize(parameter);
			
			// Runs after base.Initialize. SetCustomLocalPose then replaces the local position and
			// rotation passed in here.
			_leftWeaponView.Initialize(this,parameter.LocalPosition,parameter.LocalRotation,parameter.Parent);

			SetCustomLocalPose();
		}

		
		/// <summary>
		/// 毎フレームに呼ばれる
		/// </summary>
		private void LateUpdate()
		{
			SetCustomLocalPose();
		}

	}
}
