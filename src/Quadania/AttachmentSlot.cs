/*
 * Names eighteen attachment slots as int values counting from zero, with Trigger at 0 and
 * ScopeRail at 17.
 */
namespace Quadania
{
    public enum AttachmentSlot
    {
        Trigger,

        Scope,

        Barrel,

        Underbarrel,

        Muzzle,

        Grip,

        Magazine,

        Stock,

        Camo,

        Laser,

        Perk,

        Charm,

        Sticker,

        Reticle,

        DetailColor,

        StockConnector,

        Receiver,
        ScopeRail
    }
}
