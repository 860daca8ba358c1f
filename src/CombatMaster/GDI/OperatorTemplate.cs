/*
 * Defines an editor-created asset that groups an operator's audio settings: volume levels in the 0
 * to 1 range, single AudioItem entries for one-off events, AudioItem arrays for events that have
 * several variants, and two StepsSound sets that split clips by surface material. The type only
 * holds data and has no methods of its own.
 */
using Telnovik.Audio;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "OperatorTemplate", menuName = "CombatMaster/AudioTemplates/Operator")]
    public class OperatorTemplate : GdiScriptable
    {
        /// <summary>
        /// Range only draws a 0 to 1 slider in the Inspector, so values assigned from code are not
        /// clamped by it.
        /// </summary>
        [Range(0f, 1f)]
        public float WalkStepsVolume;
        [Range(0f, 1f)]
        public float RunStepsVolume;
        [Range(0f, 1f)]
        public float SprintStepsVolume;
        [Space(10), Range(0f, 1f)]
        public float RunBreathVolume;
        [Range(0f, 1f)]
        public float SprintBreathVolume;

        [Space(10)]
        public StepsSound Steps;

        public StepsSound Landing;

        public AudioItem OnLowHP;
        public AudioItem OnExitFromLowHP;
        public AudioItem PickUpWeapon;

        public AudioItem[] OnSprintBreath;
        public AudioItem[] OnJumpAndClimb;
        public AudioItem[] OnSlide;

        public AudioItem[] TakeDamage;
        public AudioItem[] Death;
        public AudioItem[] OnRespawn;
        public AudioItem[] BulletWhiz;

        public AudioItem ArmorDestroy;

        public AudioItem AdrenalineEnter;
        public AudioItem AdrenalineLoop;
        public AudioItem AdrenalineExit;

        public AudioItem[] Cough;

        [Space(10)]
        public AudioItem StartDefuseBomb;

        public AudioItem ZipLineStart;
        public AudioItem ZipLineLoop;
        public AudioItem ZipLineEnd;

        public AudioItem ParachuteLoop;

        public AudioItem Flying;

        public AudioItem MaskOn;
        public AudioItem MaskOff;
        public AudioItem MaskDamage;
        public AudioItem MaskDestroy;

        public AudioItem[] PickUpItem;

        public AudioItem PickUpCash;
        public AudioItem PickUpAmmo;

        public AudioItem[] JumpOutOfHelicopter;

        /// <summary>
        /// Space and Header only change the Inspector layout and have no effect on the stored data.
        /// </summary>
        [Space(10), Header("RadioVoices")]
        public AudioItem[] TeammateDown;
        public AudioItem[] EnemyDown;

        public AudioItem[] RoundWin;

        [Range(0f, 1f)]
        public float FlyingStandVolume;
        [Range(0f, 1f)]
        public float FlyingRunningVolume;
        [Range(0f, 1f)]
        public float FlyingSprintVolume;

        /// <summary>
        /// Serializable lets Unity store this struct inline inside the template, so Steps and
        /// Landing each carry their own five per-surface clip arrays.
        /// </summary>
        [System.Serializable]
        public struct StepsSound
        {
            public AudioItem[] TilesStep;
            public AudioItem[] ConcretesStep;
            public AudioItem[] MetalsStep;
            public AudioItem[] DirtsStep;
            public AudioItem[] WoodsStep;
        }
    }
}
