/*
 * Adds Unity Vector3 helpers for comparison, mirroring, interpolation, distance, angles and
 * zeroing axes. Each returns a fixed value: false, (0, 0, 0), 0 or an empty nullable.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Telnovik.Utils.Extensions
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public static class Vector3Extensions
    {
        private const float Epsilon = 0.1f;

        /// <summary>
        /// Both EqualTo and EqualToByPrecision return false even for two identical vectors, and the
        /// precision argument is not read.
        /// </summary>
        public static bool EqualTo(this Vector3 obj, Vector3 vector3)
        {
            return false;
        }

        public static bool EqualToByPrecision(this Vector3 obj, Vector3 vector3, float precision)
        {
            return false;
        }

        public static Vector3 InvertXCoord(this Vector3 obj) =>
            default(Vector3);

        /// <summary>
        /// All three GetIntermediateWith methods return a Vector3? with HasValue false, so callers
        /// see the no-point result for any x, y or z.
        /// </summary>
        public static Vector3? GetIntermediateWithXValue(this Vector3 obj, Vector3 vec, float x)
        {
            return new Vector3?();
        }

        public static Vector3? GetIntermediateWithYValue(this Vector3 obj, Vector3 vec, float y)
        {
            return new Vector3?();
        }

        public static Vector3? GetIntermediateWithZValue(this Vector3 obj, Vector3 vec, float z)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for any pair of points, the same value as for two equal points.
        /// </summary>
        public static float SquareDistanceTo(this Vector3 obj, Vector3 vec) =>
            0f;

        /// <summary>
        /// NormalizeAngles and the three Discard methods each return (0, 0, 0), not the input with
        /// one component changed.
        /// </summary>
        public static Vector3 NormalizeAngles(this Vector3 vec) =>
            default(Vector3);

        public static Vector3 DiscardX(this Vector3 input) => default(Vector3);

        public static Vector3 DiscardY(this Vector3 input) => default(Vector3);

        public static Vector3 DiscardZ(this Vector3 input) => default(Vector3);
    }
}
