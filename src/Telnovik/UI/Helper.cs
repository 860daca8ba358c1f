/*
 * Forwards to Unity's Debug.Assert, which logs the message when the condition is false.
 */
using UnityEngine;

namespace Telnovik.UI
{
    public static class Helper
    {
        public static void Assert(bool condition, string message) => Debug.Assert(condition, message);
    }
}
