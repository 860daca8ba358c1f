using Cysharp.Threading.Tasks;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>A list cell that gives its size for its data and animates a change of size.</summary>
    public interface IEnhancedWidgetSize
    {
        float Size(object data);

        UniTask DoSizeAnimation();
    }
}
