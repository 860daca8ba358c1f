using CombatMaster.Battle;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The touch HUD's moving joystick, with its inner joystick that does not spring back, which the HUD's buttons
    /// disable while they act
    /// </summary>
    public class MovingJoystickView : MonoBehaviour
    {
        public class NoReturnJoystick
        {
            public readonly BattleValue<bool> DisableJoystick = new();
        }

        public NoReturnJoystick JoystickWithoutNoReturnView { get; } = new();
    }
}
