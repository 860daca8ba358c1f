// Stand-in for the Unity Input System (UnityEngine.InputSystem, not rebuilt): devices hold the values of their
// controls. No hardware is read: a test or the example sets a control's value, and the next frame sees it, as the
// input system updates at the start of a frame. Gamepad.current is the connected pad, or null. Actions keep their
// bindings and the overrides a player's rebinding puts on them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class InputDevice
    {
        public string name { get; set; }
        public string layout { get; set; }

        public byte[] RawReport { get; } = new byte[16];
    }

    public class Gamepad : InputDevice
    {
        public static Gamepad current { get; set; }

        public StickControl rightStick { get; } = new();
        public DpadControl dpad { get; } = new();
        public ButtonControl leftShoulder { get; } = new();
        public ButtonControl rightShoulder { get; } = new();
        public ButtonControl leftTrigger { get; } = new();
        public ButtonControl rightTrigger { get; } = new();
        private readonly Dictionary<LowLevel.GamepadButton, ButtonControl> _buttons = new();

        /// <summary>
        /// This stub's dpad has no up or down. So DpadUp, DpadDown and the face, stick and menu
        /// buttons each get a control of their own, made on first lookup and kept. Unity's Gamepad
        /// maps each button to its named control.
        /// </summary>
        public ButtonControl this[LowLevel.GamepadButton button] => button switch
        {
            LowLevel.GamepadButton.LeftShoulder => leftShoulder, LowLevel.GamepadButton.RightShoulder => rightShoulder,
            LowLevel.GamepadButton.LeftTrigger => leftTrigger, LowLevel.GamepadButton.RightTrigger => rightTrigger,
            LowLevel.GamepadButton.DpadLeft => dpad.left, LowLevel.GamepadButton.DpadRight => dpad.right,
            _ => _buttons.TryGetValue(button, out var control) ? control : _buttons[button] = new ButtonControl()
        };
    }

    public struct InputBinding
    {
        public string path { get; set; }
        public string overridePath { get; set; }
        public string groups { get; set; }
        public string effectivePath => overridePath ?? path;
    }

    public class InputAction
    {
        private readonly List<InputBinding> _bindings = new();

        public InputAction(string name = null) => this.name = name;

        public string name { get; }
        public IReadOnlyList<InputBinding> bindings => _bindings;

        public void AddBinding(string path, string groups) => _bindings.Add(new InputBinding { path = path, groups = groups });

        public void ApplyBindingOverride(int bindingIndex, string path) => _bindings[bindingIndex] = _bindings[bindingIndex] with { overridePath = path };
        public void RemoveBindingOverride(int bindingIndex) => ApplyBindingOverride(bindingIndex, null);
    }

    public class InputActionAsset : ScriptableObject, IEnumerable<InputAction>
    {
        private readonly List<InputAction> _actions = new();

        public void Add(InputAction action) => _actions.Add(action);
        public IEnumerator<InputAction> GetEnumerator() => _actions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class InputActionReference : ScriptableObject { }
}

namespace UnityEngine.InputSystem.Controls
{
    public class AxisControl
    {
        private float _value;
        private int _pressFrame = -1;

        public void Set(float value)
        {
            // The press point is fixed at 0.5 here. Unity takes it from the control or the input
            // settings, which default to 0.5.
            if (value >= 0.5f && _value < 0.5f) _pressFrame = Time.frameCount + 1;
            _value = value;
        }

        public float ReadValue() => _value;
        protected bool PressedThisFrame => _value >= 0.5f && _pressFrame == Time.frameCount;
    }

    public class ButtonControl : AxisControl
    {
        public bool isPressed => ReadValue() >= 0.5f;
        public bool wasPressedThisFrame => PressedThisFrame;
    }

    public class StickControl
    {
        public AxisControl x { get; } = new();
        public AxisControl y { get; } = new();
    }

    public class DpadControl
    {
        public ButtonControl left { get; } = new();
        public ButtonControl right { get; } = new();
    }
}
