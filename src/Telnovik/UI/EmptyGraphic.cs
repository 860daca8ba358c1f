/*
 * Graphic that builds no mesh and rejects every raycast point, so it draws nothing and receives no
 * pointer hits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Telnovik.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public class EmptyGraphic : Graphic, ICanvasRaycastFilter
    {
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => false;
    }
}
