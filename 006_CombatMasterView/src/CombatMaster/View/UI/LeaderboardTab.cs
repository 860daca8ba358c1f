using UnityEngine;

namespace CombatMaster.View.UI
{
    public class LeaderboardTab : MonoBehaviour
    {
    }
}
