/*
 * Defines a Unity component that exposes a public, parameterless Toggle method with an empty body.
 */
namespace CombatMaster.Utils
{
    public class ToggleGameObjects : UnityEngine.MonoBehaviour
    {
        public void Toggle()
        {
        }

    }
}
