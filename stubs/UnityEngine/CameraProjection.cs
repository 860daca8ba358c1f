// Stand-in for UnityEngine.Camera's projection (Unity's renderer, not rebuilt): a world point on the stand-in screen,
// as a perspective camera with its field of view sees it (z: the distance in front of the camera).
namespace UnityEngine
{
    public static class CameraProjection
    {
        /// <summary>
        /// Orthographic cameras are projected in perspective here, unlike Unity.
        /// </summary>
        public static Vector3 WorldToScreenPoint(this Camera camera, Vector3 position)
        {
            var local = camera.transform.InverseTransformPoint(position);
            var scale = Screen.height / 2f / Mathf.Tan(camera.fieldOfView * Mathf.Deg2Rad / 2f) / local.z;
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
        }
    }
}
