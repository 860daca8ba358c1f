/*
 * Holds the designer-tuned operator settings as an asset created from the editor menu. These cover
 * the operators bots may use, with their weights, plus movement, fall, gravity, parachute, health,
 * regeneration and pickup-radius values, with separate values for the Premier, Masters and
 * Hardcore leagues. The public fields are edited in the inspector and grouped by their Header
 * attributes. FillInfo fills the operator and AI brain lists at runtime before handing off to the
 * base section.
 */
using System;
using System.Collections.Generic;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
    [CreateAssetMenu(fileName = "OperatorsGdInfoSection",
        menuName = "CombatMaster/GDI/Sections/OperatorsGdInfoSection")]
    [Serializable]
    public class OperatorsGdInfoSection : GdInfoSection
    {
        /// <summary>
        /// Neither this field nor the next is serialized, so both stay null until FillInfo assigns
        /// them; readers of the properties must not run before that.
        /// </summary>
        private List<OperatorInfo> operatorInfos;
        private List<AIBrainInfo> aiBrainInfos;

        /// <summary>
        /// Bot operator choices, each paired with a weight that the inspector limits to 0–100.
        /// Nothing here makes the weights add up to any total.
        /// </summary>
        [SerializeField, Table]
        public List<OperatorWeight> OperatorsForBots = new List<OperatorWeight>();

        [Header("Operator Movement Settings"), SerializeField]
        public float CrouchPercent = 30f;

        [SerializeField] public float DownedStayPercent = 30f;
        [SerializeField] public float DownedMovePercent = 30f;
        [SerializeField] public float StepWidth = 1f;

        [Header("Movement"), SerializeField] public float DownedSpeed = 2f;

        [SerializeField] public float SlideSpeed = 2f;
        [SerializeField] public float SlideDuration = 2f;
        [SerializeField] public float SlideDelay = 1f;
        [SerializeField] public float MaxParachuteSpeed = 1f;
        [SerializeField] public float AdrenalineMoveMultiplier = 1.1f;
        [SerializeField] public float AdrenalineSlideMultiplier = 1.1f;

        #region WALK & RUN & SPRINT

        [Header("Movement Walk & Strafe"), SerializeField]
        public float WalkSpeed = 2f;

        [SerializeField] public float StrafeSpeed = 2f;
        /// <summary>
        /// These league multipliers scale the base walk speed; the run and sprint groups below
        /// repeat the same Premier/Masters/Hardcore pattern.
        /// </summary>
        [SerializeField] public float WalkPremierLeagueMultiplier = 1.1f;
        [SerializeField] public float WalkMastersLeagueMultiplier = 1.2f;
        [SerializeField] public float WalkHardcoreLeagueMultiplier = 1.3f;
        [Header("Movement Run"), SerializeField] public float RunSpeed = 2f;

        [SerializeField] public float RunPremierLeagueMultiplier = 1.1f;
        [SerializeField] public float RunMastersLeagueMultiplier = 1.2f;
        [SerializeField] public float RunHardcoreLeagueMultiplier = 1.3f;
        [Header("Movement Sprint"), SerializeField] public float SprintSpeed = 2f;

        [SerializeField] public float SprintPremierLeagueMultiplier = 1.1f;
        [SerializeField] public float SprintMastersLeagueMultiplier = 1.2f;
        [SerializeField] public float SprintHardcoreLeagueMultiplier = 1.3f;
        /// <summary>
        /// Range only limits the inspector slider to 0–4. Values set from code are not clamped.
        /// </summary>
        [SerializeField, Range(0, 4)] public float PremierSprintStamina = 4f;

        [SerializeField] public float PremierSprintStaminaRegenerateSpeed = 0.5f;

        [SerializeField, Range(0, 4)] public float HardCoreSprintStamina = 4f;

        [SerializeField] public float HardCoreSprintStaminaRegenerateSpeed = 0.5f;

        #endregion

        [SerializeField] public float ClimbingRayDistance = 75f;

        [Header("Fall"), SerializeField] public float FallWalkSpeed = 3f;

        [SerializeField] public float FallRunSpeed = 3f;
        [SerializeField] public float FallSprintSpeed = 3f;
        /// <summary>
        /// The curve starts empty, so it has no keys until it is edited in the inspector.
        /// </summary>
        [SerializeField] public AnimationCurve HeightToFallDamage = new AnimationCurve();

        [Header("Gravity"), SerializeField] public float GravityForce = 2f;

        [SerializeField] public float MaxGravityForce = 2f;
        [SerializeField] public float ParachuteOpenForce = 1f;
        [SerializeField] public float ParachuteGravity = 1f;
        [SerializeField] public float UseParachuteDelay = 1f;
        [SerializeField] public float InAirTimeDelay = 1f;
        [SerializeField] public float AdrenalineJumpMultiplier = 1.1f;

        [Header("Health"), SerializeField] public int PremierPlayerMaxHealth = 100;

        [SerializeField] public int MastersPlayerMaxHealth = 100;
        [SerializeField] public int HardCorePlayerMaxHealth = 100;
        [SerializeField] public float PremierTimeToRegeneration = 5f;
        [SerializeField] public float MastersTimeToRegeneration = 5f;
        [SerializeField] public float HardCoreTimeToRegeneration = 5f;
        [SerializeField] public float PremierRegenerationSpeed = 10f;
        [SerializeField] public float MastersRegenerationSpeed = 10f;
        [SerializeField] public float HardCoreRegenerationSpeed = 10f;
        /// <summary>
        /// This field, InvincibleTime and the pickup radii below have no initializer, so they
        /// default to 0 until set in the asset.
        /// </summary>
        [SerializeField] public float ResurrectTime;
        [SerializeField] public float InvincibleTime;
        [SerializeField] public int PlayerDownedHealth = 1;
        /// <summary>
        /// These thresholds default to a 0–1 scale (0.15, 0.5, 0.9), unlike the 30 used by the
        /// movement percents above. Keep new values on the scale they already use.
        /// </summary>
        [SerializeField] public float CriticalHpPercent = 0.15f;
        [SerializeField] public float LowHpPercent = 0.5f;
        [SerializeField] public float RespireHpPercent = 0.9f;

        [SerializeField] public float AutoPickUpLootRadius;

        [SerializeField] public float PlayerPickUpRadius;
        [SerializeField] public float BotPickUpRadius;
        [SerializeField] public float PlayerOwnThrowingPickUpRadius;
        [SerializeField] public float BotOwnThrowingPickUpRadius;

        [SerializeField] public float PlayerDropped3DWeaponPickUpRadius;

        [SerializeField] public float BotDropped3DWeaponPickUpRadius;

        private Dictionary<byte, byte> bitsElementByCategory;

        /// <summary>
        /// The setter is private, so only this class can replace the list. The getter still returns
        /// the list itself, so callers can change its contents.
        /// </summary>
        public List<OperatorInfo> OperatorInfos
        {
            get { return operatorInfos; }
            private set { operatorInfos = value; }
        }

        public List<AIBrainInfo> AiBrainInfos
        {
            get { return aiBrainInfos; }
            private set { aiBrainInfos = value; }
        }

        public Dictionary<byte, byte> BitsElementByCategory
        {
            get { return bitsElementByCategory; }
            private set { bitsElementByCategory = value; }
        }

        /// <summary>
        /// Both lists are assigned before the base call. Any base logic that reads OperatorInfos or
        /// AiBrainInfos during FillInfo therefore sees the new lists and not null. Each call
        /// replaces the lists rather than adding to them.
        /// </summary>
        public override void FillInfo(GDInfoRuntime info)
        {
            OperatorInfos = InfosOf<OperatorInfo>();
            AiBrainInfos = InfosOf<AIBrainInfo>();
            base.FillInfo(info);
        }

        [Serializable]
        public struct OperatorWeight
        {
            /// <summary>
            /// The attribute ties this field to the Operators entity category, so only operator
            /// entities fit here.
            /// </summary>
            [EntityType(EntityType.Category.Operators, 0)] public EntityType OperatorId;

            [Range(0, 100)] public int Weight;
        }
    }
}
