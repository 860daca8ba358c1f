using CombatMaster.Battle.GameSession;
using Telnovik.Audio;
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// Search and destroy: announces how many players of a team are left alive, with its sound
    /// </summary>
    public class SNDAnnounceAlivesPlayers : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _playerTeamText;
        [SerializeField] private TextMeshProUGUI _enemyTeamText;
        [SerializeField] private AudioItem _announceSound;

        public void AnnouceAliveTo(ePlayerTeam team, int aliveCount)
        {
            (team == ePlayerTeam.Player ? _playerTeamText : _enemyTeamText).text = $"{aliveCount} ALIVE";
            if (_announceSound)
                _announceSound.PlayOneShot();
        }
    }
}
