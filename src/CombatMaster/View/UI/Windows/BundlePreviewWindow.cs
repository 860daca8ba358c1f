/*
 * Bundle preview window whose behavior all comes from SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class BundlePreviewWindow : SimpleOpenUIWindow<BundlePreviewWindow>
    {
    }
}
