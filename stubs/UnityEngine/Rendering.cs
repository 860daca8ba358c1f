// Stand-in for UnityEngine's rendering components (Unity's renderer, not rebuilt): cameras, renderers and
// rect transforms keep their values and draw nothing.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stores every value as set; renderer bounds, for one, stay as assigned here, while Unity
    /// computes them from the mesh and transform.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
        public float fieldOfView { get; set; } = 60f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get; set; }
        public Material[] materials { get; set; } = System.Array.Empty<Material>();
        public Bounds bounds { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; } = new(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new(0.5f, 0.5f);
        /// <summary>
        /// Unlike Unity, anchors and parent size are ignored, so this is right only when anchorMin
        /// equals anchorMax.
        /// </summary>
        public Rect rect => new(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform rect) CopyLayout(rect);
        }

        internal void CopyLayout(RectTransform other)
        {
            anchoredPosition = other.anchoredPosition;
            sizeDelta = other.sizeDelta;
            anchorMin = other.anchorMin;
            anchorMax = other.anchorMax;
            pivot = other.pivot;
        }
    }
}

namespace UnityEngine
{
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
}
