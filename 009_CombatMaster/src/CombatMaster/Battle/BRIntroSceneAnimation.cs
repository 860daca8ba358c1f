using UnityEngine;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The intro scene played when a battle royale starts
    /// </summary>
    public class BRIntroSceneAnimation : MonoBehaviour
    {
    }
}
