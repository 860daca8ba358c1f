// Stand-in for UnityEngine's Canvas and the UI RectMask2D (Unity's UI, not rebuilt): components that keep their
// values; nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class RectMask2D : MonoBehaviour { }
}
