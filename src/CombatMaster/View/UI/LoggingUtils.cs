/*
 * Forwards a message to UnityEngine.Debug.Log.
 */
namespace CombatMaster.View.UI
{
    public static class LoggingUtils
    {
        public static void Debug(string message) => UnityEngine.Debug.Log(message);
    }
}
