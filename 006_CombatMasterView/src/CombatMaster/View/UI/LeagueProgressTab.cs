using UnityEngine;

namespace CombatMaster.View.UI
{
    public class LeagueProgressTab : MonoBehaviour
    {
    }
}
