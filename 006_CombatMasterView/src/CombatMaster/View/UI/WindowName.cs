namespace CombatMaster.View.UI
{
    /// <summary>The named views of the lobby's overlay (<see cref="Windows.ViewWindow"/>) that give a result.</summary>
    public enum WindowName
    {
        PurchaseResult
    }
}
