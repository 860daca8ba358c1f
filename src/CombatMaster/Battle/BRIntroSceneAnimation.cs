/*
 * Empty MonoBehaviour that declares no fields or methods of its own.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public class BRIntroSceneAnimation : MonoBehaviour
    {
    }
}
