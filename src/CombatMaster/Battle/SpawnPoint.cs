/*
 * Abstract spawn-point base component whose overridable Update also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;


namespace CombatMaster.Battle
{
    [ExecuteInEditMode]
    public abstract class SpawnPoint : MonoBehaviour
    {
        protected virtual void Update()
        {
        }
    }
}
