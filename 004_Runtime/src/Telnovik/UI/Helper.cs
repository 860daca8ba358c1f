using UnityEngine;

namespace Telnovik.UI
{
    public static class Helper
    {
        /// <summary>Logs an error with the message when the condition fails, as Unity's assertions do.</summary>
        public static void Assert(bool condition, string message) => Debug.Assert(condition, message);
    }
}
