// Stand-in for UnityEngine.Gradient (Unity's engine, not rebuilt): a gradient as made with new Gradient(), with no
// keys set, which is white along its length.
namespace UnityEngine
{
    public class Gradient
    {
        public Color Evaluate(float time) => Color.white;
    }
}
