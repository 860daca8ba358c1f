/*
 * Holds a flat set of public bindable weapon values for display. The setters are plain
 * auto-properties that raise no change notice, so whoever assigns them must call OnPropertyChanged
 * afterwards, as WeaponViewModel.Apply does. Apply fills only the values noted below and leaves
 * the rest untouched.
 */
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class WeaponStatsViewModel : APropertyBindableBehaviour
    {
        [Bindable] public float DamageBonusPercentage50 { get; set; }
        [Bindable] public float DamageBonusPercentage70 { get; set; }
        [Bindable] public float DamageBonusPercentage100 { get; set; }
        /// <summary>
        /// Apply sets this to BulletDamage times BulletCountValue: 25 damage with 8 bullets per
        /// shot gives 200.
        /// </summary>
        [Bindable] public float BulletDamageCalculation { get; set; }
        /// <summary>
        /// Apply uses the damage curve's value at 0, or 0 when there is no curve.
        /// </summary>
        [Bindable] public float BulletDamage { get; set; }
        /// <summary>
        /// Apply uses bullets per shot from a shooting extension, else 1.
        /// </summary>
        [Bindable] public float BulletCountValue { get; set; }
        [Bindable] public float HitScanRadius { get; set; }
        [Bindable] public float Recoil { get; set; }
        [Bindable] public float AimComfortMultiValue { get; set; }
        [Bindable] public float RicochetChance { get; set; }
        [Bindable] public float KickbackValue { get; set; }
        /// <summary>
        /// Apply copies the reload extension's multiplier, or 0 when there is none.
        /// </summary>
        [Bindable] public float ReloadTimeValue { get; set; }
        /// <summary>
        /// Apply copies the info's Rpm.
        /// </summary>
        [Bindable] public float RateOfFire { get; set; }
        /// <summary>
        /// Apply uses the time of the damage curve's last key. With no curve, or a curve with no
        /// keys, it gives 0.
        /// </summary>
        [Bindable] public float MaxDistance { get; set; }
        [Bindable] public float StartHeadshotDamageFalloffAt { get; set; }
        [Bindable] public float MinimumDamageAt { get; set; }
        [Bindable] public float MaxDistanceAdvanced { get; set; }
        [Bindable] public float StartHeadshotDamageFalloffAtAdvanced { get; set; }
        [Bindable] public float MinimumDamageAtAdvanced { get; set; }
        [Bindable] public float AimSensMultiplierWhileAiming { get; set; }
        [Bindable] public float CameraDistance { get; set; }
        [Bindable] public float CameraFOV { get; set; }
        [Bindable] public float TimeToTakeOut { get; set; }
        /// <summary>
        /// Apply fills this and the next value from a full-reload extension's empty and normal
        /// durations, else 0.
        /// </summary>
        [Bindable] public float TimeOfReloadWhenEmptyMagazine { get; set; }
        [Bindable] public float TimeOfReloadWhenFullMagazine { get; set; }
        [Bindable] public float HitScanMaxPoints { get; set; }
        [Bindable] public float BulletGravity { get; set; }
        [Bindable] public bool HasSubMachineGunSight { get; set; }
        [Bindable] public bool HasAssaultRifleSight { get; set; }
        [Bindable] public bool HasMarksmanRifleSight { get; set; }
        [Bindable] public bool HasSniperRifleSight { get; set; }
        [Bindable] public bool HasPistolSight { get; set; }
        [Bindable] public float CrosshairScaleInMOA { get; set; }
        /// <summary>
        /// Apply copies the info's CrosshairSize.
        /// </summary>
        [Bindable] public float CrosshairSize { get; set; }
        [Bindable] public float CrosshairSpeed { get; set; }
        [Bindable] public float CrosshairStaticScaleValue { get; set; }
        [Bindable] public float MinCrosshairWideness { get; set; }
        [Bindable] public float MaxCrosshairWideness { get; set; }
        [Bindable] public float CenterDotSize { get; set; }
        [Bindable] public float CenterDotOffset { get; set; }
        [Bindable] public float UpperIndicatorSize { get; set; }
        [Bindable] public float UpperIndicatorOffset { get; set; }
        [Bindable] public float LowerIndicatorSize { get; set; }
        [Bindable] public float LowerIndicatorOffset { get; set; }
        [Bindable] public float LeftIndicatorSize { get; set; }
        [Bindable] public float LeftIndicatorOffset { get; set; }
        [Bindable] public float RightIndicatorSize { get; set; }
        [Bindable] public float RightIndicatorOffset { get; set; }
        [Bindable] public float RightIndicatorExpand { get; set; }
    }
}
