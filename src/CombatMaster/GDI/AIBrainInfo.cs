/*
 * Holds tuning values for an AI brain as a Unity asset, grouped by headers into rotation, movement
 * and shooting; it has no logic of its own.
 */
namespace CombatMaster.GDI {
    using System;
    using Telnovik.Utils;
    using UnityEngine;

    [EntityType(EntityType.Category.Operators, 1)]
    [CreateAssetMenu(menuName="CombatMaster/GDI/AIBrainInfo", fileName="AIBrainInfo")]
    [Serializable]
    public class AIBrainInfo : TypeInfo {
        /// <summary>
        /// Fully qualified because UnityEngine also defines RangeInt, and both namespaces are
        /// imported.
        /// </summary>
        public Telnovik.Utils.RangeInt PlayerLevel;

        public float Reaction;
        
        [Header("Rotation")]
        public float SightAngle;
        public float MoveRotationSpeed;
        public float ShootRotationSpeed;
        [Header("Movement")]
        public float RePathRate;
        public float DistanceForStrafe;
        public float DistanceForMeleeAttack;

        [Header("Shooting")]
        public int ChanceUseLethalWeapon;
        public int ChanceUseSlide;
        public int ChanceUseJump;
        public float TargetDotThreshold;
        public float DistanceForAim;
        public AnimationCurve ShootRotationError;
        public float ShootRotationErrorAmplitude;
    }
}
