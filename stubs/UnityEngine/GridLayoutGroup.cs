// Stand-in for UnityEngine.UI's GridLayoutGroup (Unity's UI, not rebuilt): a grid of cells that keeps its children as
// they are placed; the project only holds one as a serialized field.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public override void CalculateLayoutInputVertical() { }
        public override void SetLayoutHorizontal() { }
        public override void SetLayoutVertical() { }
    }
}
