/*
 * Writes the alive count to the player team label for team Player and to the enemy label
 * otherwise, so 3 gives "3 ALIVE", then plays the announce sound if one is assigned.
 */
using CombatMaster.Battle.GameSession;
using Telnovik.Audio;
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class SNDAnnounceAlivesPlayers : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _playerTeamText;
        [SerializeField] private TextMeshProUGUI _enemyTeamText;
        [SerializeField] private AudioItem _announceSound;

        public void AnnounceAliveTo(ePlayerTeam team, int aliveCount)
        {
            (team == ePlayerTeam.Player ? _playerTeamText : _enemyTeamText).text = $"{aliveCount} ALIVE";
            if (_announceSound)
                _announceSound.PlayOneShot();
        }
    }
}
