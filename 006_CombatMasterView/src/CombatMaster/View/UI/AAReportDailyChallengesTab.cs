using UnityEngine;

namespace CombatMaster.View.UI
{
    public class AAReportDailyChallengesTab : MonoBehaviour
    {
    }
}
