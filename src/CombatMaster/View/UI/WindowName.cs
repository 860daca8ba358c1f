/*
 * Lists window names, with PurchaseResult as its sole value.
 */
namespace CombatMaster.View.UI
{
    public enum WindowName
    {
        PurchaseResult
    }
}
