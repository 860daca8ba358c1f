/*
 * Holds a Unity-serialized array of TextMeshPro text pairs, one icon and one label each, with no
 * behavior of its own.
 */
using System;
using UnityEngine;

namespace UnityEngine.InputSystem.Samples.RebindUI
{
    public class RebindGamepadImageIconsSync : MonoBehaviour
    {
        [Serializable]
        public struct IconNamePair
        {
            public TMPro.TextMeshProUGUI Icon;
            public TMPro.TextMeshProUGUI Label;
        }

        public IconNamePair[] _pairs;
    }
}
