namespace CombatMaster.View.UI
{
    /// <summary>The operator preview's settings kept in the player's preferences.</summary>
    public static class OperatorPreviewUIActions
    {
        public const string SHOW_BODY_KEY = "OperatorPreview.ShowBody";
    }
}
