using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>Present in a scene when the desktop build has an update to install.</summary>
    public class PCUpdate : MonoBehaviour
    {
    }
}
