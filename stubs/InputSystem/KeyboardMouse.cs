// Stand-in for the Unity Input System (UnityEngine.InputSystem, not rebuilt): the keyboard and the mouse, and the
// button names of the low-level layer. No hardware is read: a test or the example sets a control's value.
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public enum Key
    {
        None, Space, Enter, Tab, Backquote, Quote, Semicolon, Comma, Period, Slash, Backslash, LeftBracket, RightBracket,
        Minus, Equals, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Digit1, Digit2, Digit3, Digit4, Digit5, Digit6, Digit7, Digit8, Digit9, Digit0,
        LeftShift, RightShift, LeftAlt, RightAlt, LeftCtrl, RightCtrl, LeftMeta, RightMeta, ContextMenu, Escape,
        LeftArrow, RightArrow, UpArrow, DownArrow, Backspace, PageDown, PageUp, Home, End, Insert, Delete, CapsLock
    }

    public class Keyboard : InputDevice
    {
        private readonly Dictionary<Key, KeyControl> _keys = new();

        /// <summary>
        /// This is settable here. Unity's Keyboard.current has a private setter and follows the
        /// keyboard last made current.
        /// </summary>
        public static Keyboard current { get; set; }

        public KeyControl this[Key key] => _keys.TryGetValue(key, out var control) ? control : _keys[key] = new KeyControl();
    }

    public class Mouse : InputDevice
    {
        public static Mouse current { get; set; }

        public ButtonControl leftButton { get; } = new();
        public ButtonControl rightButton { get; } = new();
        public ButtonControl middleButton { get; } = new();
        public ButtonControl forwardButton { get; } = new();
        public ButtonControl backButton { get; } = new();
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class KeyControl : ButtonControl
    {
    }
}

namespace UnityEngine.InputSystem.LowLevel
{
    public enum GamepadButton
    {
        DpadUp, DpadDown, DpadLeft, DpadRight, North, East, South, West, LeftStick, RightStick, LeftShoulder,
        RightShoulder, Start, Select, LeftTrigger = 32, RightTrigger = 33,
        X = West, Y = North, A = South, B = East, Cross = South, Square = West, Triangle = North, Circle = East
    }

    public enum MouseButton
    {
        Left, Right, Middle, Forward, Back
    }
}
