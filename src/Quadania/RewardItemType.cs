/*
 * Lists reward item kinds; None is 0 and is the default, then Resource through Reticle run from 1
 * to 11.
 */
namespace Quadania
{
    public enum RewardItemType : int
    {
        None,

        Resource,

        Operator,

        Emblem,

        CallingCard,

        WeaponBlueprint,

        Wristband,

        Weapon,

        Attachment,

        Camo,

        DetailColor,

        Reticle
    }
}
