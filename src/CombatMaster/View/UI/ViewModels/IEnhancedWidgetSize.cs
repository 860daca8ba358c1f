/*
 * Lets a widget report a size for given data and run an asynchronous size animation.
 */
using Cysharp.Threading.Tasks;

namespace CombatMaster.View.UI.ViewModels
{
    public interface IEnhancedWidgetSize
    {
        float Size(object data);

        UniTask DoSizeAnimation();
    }
}
