/*
 * Button states for the UI, numbered 0 to 10 in declaration order.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum ButtonType
    {
        Equip,
        Selected,
        Equipped,
        Locked,
        Secret,
        OpenBundle,
        GetFree,
        ComingSoon,
        LockEquip,
        OpenBattlePass,
        DailyChallenges,
        /// <summary>
        /// Undefined is 255, so default(ButtonType) is Equip, not Undefined.
        /// </summary>
        Undefined = 0xff
    }
}
