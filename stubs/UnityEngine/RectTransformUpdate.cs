// Stand-in for UnityEngine.RectTransform's layout update (Unity's engine, not rebuilt): a rect transform's values
// are always current here, so forcing their update has nothing to do.
namespace UnityEngine
{
    public static class RectTransformUpdate
    {
        public static void ForceUpdateRectTransforms(this RectTransform rectTransform)
        {
        }
    }
}
