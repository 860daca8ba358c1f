/*
 * Resolves a hitscan shot by casting a ray up to 1000 units. If the hit collider has an IRayDamage
 * parent that is damageable, it applies damage that depends on distance. It returns false only
 * when nothing is hit; any hit returns true, whether or not damage was applied.
 */
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UnityEngine;

public static class RaycastManager
{
    public const float MaxDistance = 1000f;

    public static bool Cast(BoltEntity attacker, WeaponData weapon, ShotInfo shot, DamageType damageType, out RaycastHit hit, out IRayDamage target)
    {
        target = null;
        if (!Physics.Raycast(new Ray(shot.Origin, shot.Direction), out hit, MaxDistance))
            return false;
        target = hit.collider.GetComponentInParent<IRayDamage>();
        if (target == null || !target.isDamageable)
            return true;
        var hitbox = hit.collider.GetComponent<BoltHitbox>();
        // A collider without a BoltHitbox counts as a body hit.
        var hitType = hitbox != null ? hitbox.hitboxType : BoltHitboxType.Body;
        var info = weapon.Info;
        // The damage curve is read at the hit distance and multiplied only for head hits: a curve
        // value of 30 with a multiplier of 1.5 gives 45, while a body hit stays at 30.
        var damage = info.Damage.Evaluate(hit.distance) * (hitType == BoltHitboxType.Head ? info.DamageHeadMultiplier : 1f);
        var hitInfo = new HitInfo { Point = hit.point, Direction = shot.Direction, Distance = hit.distance };
        // Mathf.RoundToInt rounds halves to the even integer, so 22.5 becomes 22.
        target.TakeDamage(attacker, weapon, hitType, hitInfo, damageType, shot, Mathf.RoundToInt(damage));
        return true;
    }
}
