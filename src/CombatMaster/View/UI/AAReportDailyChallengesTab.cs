/*
 * Shows the local player's daily challenges in a fixed set of task views, one per challenge,
 * hiding views beyond the challenge count.
 */
using CombatMaster.View.UI.ViewModels;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class AAReportDailyChallengesTab : MonoBehaviour
    {
        [SerializeField] private DailyChallengeTaskViewModel[] _tasks;

        public void Show()
        {
            var challenges = Player.Profile.Quests.GetDailyChallenges();
            for (var i = 0; i < _tasks.Length; i++)
            {
                _tasks[i].gameObject.SetActive(i < challenges.Tasks.Count);
                // Passes Show as the callback so a task can redraw the whole tab; challenges
                // beyond the view count are not shown.
                if (i < challenges.Tasks.Count) _tasks[i].Setup(challenges, i, Show);
            }
        }
    }
}
