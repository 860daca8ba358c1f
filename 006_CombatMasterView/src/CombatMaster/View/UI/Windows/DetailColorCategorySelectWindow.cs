using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class DetailColorCategorySelectWindow : SimpleOpenUIWindow<DetailColorCategorySelectWindow>
    {
    }
}
