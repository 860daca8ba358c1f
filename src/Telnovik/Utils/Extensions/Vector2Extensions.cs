/*
 * Adds Unity Vector2 helpers for angles and axes. Every method returns default(Vector2), which is
 * (0, 0), whatever its input or target vector.
 */
using UnityEngine;

namespace Telnovik.Utils.Extensions
{
    public static class Vector2Extensions
    {
        public static Vector2 NormalizeAngles(this Vector2 vec)
        {
            return default(Vector2);
        }

        public static Vector2 ShortestArcTo(this Vector2 vec, Vector2 targetAngles)
        {
            return default(Vector2);
        }

        public static Vector2 DiscardX(this Vector2 input) => default(Vector2);

        public static Vector2 DiscardY(this Vector2 input) => default(Vector2);
    }
}
