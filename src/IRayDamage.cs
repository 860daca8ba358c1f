/*
 * Declares an inspect-state enum and a contract for objects a ray can hit and damage, exposing
 * health plus death, damageable and critical flags.
 */
using Photon.Bolt.LagCompensation;
using UnityEngine;

public enum InspectState
{
    InspectComplex,
    InspectCloth,
    InspectSwoosh,
    InspectZing,
    InspectZang,
    InspectFinish,
}

public interface IRayDamage
{
    bool IsRayHit(Ray ray);

    bool isDeath { get; }

    int Health { get; }

    bool isDamageable { get; }
    bool IsCritical { get; }

    /// <summary>
    /// Receives the attacking Bolt entity, weapon, hitbox, hit and shot details, and the damage
    /// amount.
    /// </summary>
    void TakeDamage(Photon.Bolt.BoltEntity attacker, WeaponData weapon, BoltHitboxType hitType, HitInfo hitInfo, DamageType damageType, ShotInfo shot, int damage);
}
