/*
 * Opens a lobby window by view key.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public static class NavigationSystem
    {
        public static void PushView(string view, object data)
        {
            var lobby = Object.FindObjectOfType<LobbyUIManager>();
            // Only the exact keys "dailychallenges" and "battlepass" open windows, and only with a
            // LobbyUIManager in the scene; anything else logs a warning.
            if (lobby != null && view == "dailychallenges")
                lobby.Windows().DailyChallengesWindow.Open(data);
            else if (lobby != null && view == "battlepass")
                lobby.Windows().BattlePassWindow.Open(data);
            else
                Debug.LogWarning($"[ui] no view '{view}' to open");
        }
    }
}
