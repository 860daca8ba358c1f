using System;
using UnityEngine;

namespace UnityEngsd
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
