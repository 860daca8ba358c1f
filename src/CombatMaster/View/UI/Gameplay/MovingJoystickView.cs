/*
 * Each view owns one NoReturnJoystick, whose DisableJoystick value is created along with it.
 */
using CombatMaster.Battle;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class MovingJoystickView : MonoBehaviour
    {
        public class NoReturnJoystick
        {
            public readonly BattleValue<bool> DisableJoystick = new();
        }

        public NoReturnJoystick JoystickWithoutNoReturnView { get; } = new();
    }
}
