namespace CombatMaster.View
{
    public partial class StyledImage
    {
        private void StopStylingRelatedObjects() => _style?.ClearRelatedObjects();

        private void SetupStylesListeners(Styler style) => ThemeManager.Instance.CalculateRuntimeStylesFor(style);

        private void ActivateRuntimeStyles(Styler style) => ThemeManager.Instance.UpdateAllStylesFor(style);
    }
}
