namespace CombatMaster.View.Lobby
{
    /// <summary>The look of the lobby's operator stage.</summary>
    public enum PreviewTheme
    {
        Normal
    }
}
