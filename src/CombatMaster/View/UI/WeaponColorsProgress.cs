/*
 * Snapshots detail color progress for the user's current weapon: its level from the player's
 * arsenal, every detail color attachment the user has unlocked, and the equipped color, or
 * EntityType.Null when none is equipped.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;

namespace CombatMaster.View.UI
{
    public struct WeaponColorsProgress
    {
        public byte WeaponLevel;
        public List<EntityType> Unlocked;
        public EntityType Equipped;

        public static WeaponColorsProgress OfWeapon() => new()
        {
            WeaponLevel = Player.Profile.Arsenal.WeaponInfo(User.Weapon).Level,
            Unlocked = GameBins.Entities.Attachments.Infos.OfType<DetailColorAttachmentInfo>().Where(User.HasUnlocked).Select(info => info.Type).ToList(),
            Equipped = User.GetDetailColor(User.Weapon)?.Type ?? EntityType.Null
        };
    }
}
