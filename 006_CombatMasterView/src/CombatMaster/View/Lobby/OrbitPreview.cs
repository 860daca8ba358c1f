using UnityEngine;

namespace CombatMaster.View.Lobby
{
    /// <summary>The lobby's 3-D preview stage: the orbit the preview turns, holding the model shown.</summary>
    public class OrbitPreview : MonoBehaviour
    {
    }
}
