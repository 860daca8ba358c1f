/*
 * Declares one string constant that other code can share as a key.
 */
namespace CombatMaster.View.UI
{
    public static class OperatorPreviewUIActions
    {
        public const string SHOW_BODY_KEY = "OperatorPreview.ShowBody";
    }
}
